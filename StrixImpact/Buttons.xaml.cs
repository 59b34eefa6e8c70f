/*
 * Maps the six top mouse buttons to functions by keeping three things in step: the KeyCode value
 * in m_keyCode, one KeyAssignment panel per button, and the ini sections "Button 1" to "Button 6".
 * Each time the control becomes visible, LoadConfigData rebuilds m_keyCode from the defaults plus
 * the ini. CreateLabelButton then numbers the label buttons and runs five Check passes, which set
 * each big label and its panel's combo boxes. Clicking a big or small label shows that button's
 * panel. Save runs SaveChange, which writes the ini and sends each mapping to the device through
 * Protocol.ChangeKey. SetConfigData2Device lets other code push the saved mappings to the device
 * directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using KeyTable = StrixImpact.Define.KeyTable;
using ModelConfigLib;
using P502;

namespace StrixImpact
{
    /// <summary>
    /// Buttons.xaml 的互動邏輯
    /// </summary>
    public partial class Buttons : UserControl
    {

        /// <summary>
        /// Sizes keyAssignment and bounds every per-button loop. Button i (0-based) uses ini
        /// section "Button i+1", panel keyAssignment[i] and the big and small label buttons
        /// numbered i+1.
        /// </summary>
        private const int NUMBER_OF_TOP_BUTTONS = 6;
        private const int NUMBER_OF_SIDE_BUTTONS = 0;
        /// <summary>
        /// Holds the current code for each button: iLeftButton, iRightButton, iMiddleButton,
        /// iScrollUp, iScrollDown and iDPI1 for buttons 1 to 6. It is replaced by LoadConfigData
        /// and ResetKeyChange and read by the Check passes, SetKeyChange and ResetKeyChange, so
        /// those depend on LoadConfigData having run first.
        /// </summary>
        private KeyCode m_keyCode;

        static private Buttons m_instance;
        /// <summary>
        /// Returns the shared instance and builds one on the first call. The constructor also
        /// stores itself in m_instance, so this returns whichever Buttons was constructed most
        /// recently, whoever created it.
        /// </summary>
        static public Buttons getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Buttons();
            }
            return m_instance;
        }

        /// <summary>
        /// One panel per top button, indexed 0 to 5. CreateKeyAssignment fills it in the
        /// constructor, so once construction succeeds every other method indexes it without null
        /// checks.
        /// </summary>
        public KeyAssignment[] keyAssignment = new KeyAssignment[NUMBER_OF_TOP_BUTTONS];

        public Buttons()
        {
            try
            {
                InitializeComponent();
                // Each time the control becomes visible, the handler reloads the ini and refreshes
                // the labels, so ini changes made elsewhere show up on the next display.
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                m_instance = this;

                // The panels must exist before any load or Check method runs, because all of them
                // index keyAssignment.
                CreateKeyAssignment();
                // In this file only LoadDefaultUI enables Save, and SaveChange disables it again.
                BtnSave.IsEnabled = false;
            }
            catch (Exception e)
            {
                // Any exception from loading the XAML or creating the panels is shown rather than
                // rethrown, so the caller still gets an instance.
                MessageBox.Show("[StrixImpact][Buttons] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the saved mappings, which also updates the big labels and combo boxes as
        /// LoadConfigData does, then sends all six to the device. SetKeyChange sends every button,
        /// even one still holding its default code.
        /// </summary>
        public void SetConfigData2Device()
        {
            LoadConfigData();
            SetKeyChange();
        }

        /// <summary>
        /// Starts from LoadDefaultData, so a button whose ini code is "9999" keeps its default code
        /// and default mouse-function selection. For any other code, that button's field, big label
        /// text and both combo indexes come from its section.
        /// </summary>
        private void LoadConfigData()
        {
            m_keyCode = new KeyCode();
            LoadDefaultData();
            // Button 1 fills iLeftButton. The same pattern below maps Button 2 to iRightButton, 3
            // to iMiddleButton, 4 to iScrollUp, 5 to iScrollDown and 6 to iDPI1.
            string str = IniHelper.getInstance().getConfig("Button 1", "code");
            // Int32.Parse throws on empty or non-numeric text, and the exception reaches the
            // caller; from _IsVisibleChanged it ends up in a message box.
            int nCode = Int32.Parse(str);
            // The test compares the raw text, so only exactly "9999" keeps the default. For
            // example, " 9999" parses to 9999 but fails this test, so 9999 is stored as the code.
            if (str != "9999")
            {
                m_keyCode.iLeftButton = nCode;
                BtnBigLabelButton1.Content = IniHelper.getInstance().getConfig("Button 1", "display");
                // Function Index selects the function type, read by SaveChange as 0 mouse, 1
                // keyboard, 2 macro, 3 Windows shortcut and 4 multimedia. Select Index is applied
                // to the mouse combo whatever the type.
                keyAssignment[0].CbFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 1", "Function Index"));
                keyAssignment[0].CbMouseFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 1", "Select Index"));
            }
            str = IniHelper.getInstance().getConfig("Button 2", "code");
            nCode = Int32.Parse(str);
            if (str != "9999")
            {
                m_keyCode.iRightButton = nCode;
                BtnBigLabelButton2.Content = IniHelper.getInstance().getConfig("Button 2", "display");
                keyAssignment[1].CbFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 2", "Function Index"));
                keyAssignment[1].CbMouseFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 2", "Select Index"));
            }
            str = IniHelper.getInstance().getConfig("Button 3", "code");
            nCode = Int32.Parse(str);
            if (str != "9999")
            {
                m_keyCode.iMiddleButton = nCode;
                BtnBigLabelButton3.Content = IniHelper.getInstance().getConfig("Button 3", "display");
                keyAssignment[2].CbFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 3", "Function Index"));
                keyAssignment[2].CbMouseFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 3", "Select Index"));
            }
            str = IniHelper.getInstance().getConfig("Button 4", "code");
            nCode = Int32.Parse(str);
            if (str != "9999")
            {
                m_keyCode.iScrollUp = nCode;
                BtnBigLabelButton4.Content = IniHelper.getInstance().getConfig("Button 4", "display");
                keyAssignment[3].CbFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 4", "Function Index"));
                keyAssignment[3].CbMouseFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 4", "Select Index"));
            }
            str = IniHelper.getInstance().getConfig("Button 5", "code");
            nCode = Int32.Parse(str);
            if (str != "9999")
            {
                m_keyCode.iScrollDown = nCode;
                BtnBigLabelButton5.Content = IniHelper.getInstance().getConfig("Button 5", "display");
                keyAssignment[4].CbFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 5", "Function Index"));
                keyAssignment[4].CbMouseFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 5", "Select Index"));
            }
            str = IniHelper.getInstance().getConfig("Button 6", "code");
            nCode = Int32.Parse(str);
            if (str != "9999")
            {
                // Button 6's code goes into iDPI1, which SetKeyChange sends with main code 486.
                m_keyCode.iDPI1 = nCode;
                BtnBigLabelButton6.Content = IniHelper.getInstance().getConfig("Button 6", "display");
                keyAssignment[5].CbFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 6", "Function Index"));
                keyAssignment[5].CbMouseFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 6", "Select Index"));
            }
        }

        private void CreateKeyAssignment()
        {
            for (int i = 0; i < NUMBER_OF_TOP_BUTTONS; i++)
            {
                keyAssignment[i] = new KeyAssignment();
                // Panels are added to CvMouseTop once and start hidden; Button_Click shows the one
                // for the clicked button.
                CvMouseTop.Children.Add(keyAssignment[i]);
                keyAssignment[i].Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Numbers the big labels and then fills them. The small labels only get their numbers;
        /// their content is not set here.
        /// </summary>
        private void CreateLabelButton()
        {
            CreateLabelButton_Big();
            CreateLabelButton_Small();
        }

        private void CreateLabelButton_Big()
        {
            // ApplyTemplate must run before Template.FindName, which only finds elements of an
            // applied template. TbSerialNumber then shows the button number.
            BtnBigLabelButton1.ApplyTemplate();
            TextBox tb_btn1 = BtnBigLabelButton1.Template.FindName("TbSerialNumber", BtnBigLabelButton1) as TextBox;
            tb_btn1.Text = "1";

            BtnBigLabelButton2.ApplyTemplate();
            TextBox tb_btn2 = BtnBigLabelButton2.Template.FindName("TbSerialNumber", BtnBigLabelButton2) as TextBox;
            tb_btn2.Text = "2";

            BtnBigLabelButton3.ApplyTemplate();
            TextBox tb_btn3 = BtnBigLabelButton3.Template.FindName("TbSerialNumber", BtnBigLabelButton3) as TextBox;
            tb_btn3.Text = "3";

            BtnBigLabelButton4.ApplyTemplate();
            TextBox tb_btn4 = BtnBigLabelButton4.Template.FindName("TbSerialNumber", BtnBigLabelButton4) as TextBox;
            tb_btn4.Text = "4";

            BtnBigLabelButton5.ApplyTemplate();
            TextBox tb_btn5 = BtnBigLabelButton5.Template.FindName("TbSerialNumber", BtnBigLabelButton5) as TextBox;
            tb_btn5.Text = "5";

            BtnBigLabelButton6.ApplyTemplate();
            TextBox tb_btn6 = BtnBigLabelButton6.Template.FindName("TbSerialNumber", BtnBigLabelButton6) as TextBox;
            tb_btn6.Text = "6";

            // The five passes run in this order, and later ones overwrite earlier ones. The mouse,
            // keyboard and multimedia passes match m_keyCode against the code tables. The macro
            // and shortcut passes then set every CbFunction from the ini's Function Index, so that
            // ini value is what each CbFunction ends up with.
            CheckMouseOptions();
            CheckKeyboardOptions();
            CheckMultimediaOptions();
            CheckMacroOptions();
            CheckWindowsShortcutsOptions();
        }

        /// <summary>
        /// Maps a 0-based index to its big label. Indexes outside 0 to 5 give null, which both
        /// callers check.
        /// </summary>
        private Button GetBigLabelButton(int index)
        {
            switch (index)
            {
                case 0: return BtnBigLabelButton1;
                case 1: return BtnBigLabelButton2;
                case 2: return BtnBigLabelButton3;
                case 3: return BtnBigLabelButton4;
                case 4: return BtnBigLabelButton5;
                case 5: return BtnBigLabelButton6;
                default: return null;
            }
        }

        /// <summary>
        /// Scans the whole KEY_CODE grid. Where a field equals an entry, that big label shows the
        /// translated KEY_NAME, the function combo is set to keyboard (1), and the panel's keyboard
        /// text holds the untranslated name, which SaveChange looks up again.
        /// </summary>
        private void CheckKeyboardOptions()
        {
            for (int i = 0; i < KeyTable.COL; i++)
            {
                for (int j = 0; j < KeyTable.ROW; j++)
                {
                    // Because of the else-if chain, one table entry updates only the first
                    // matching field in button order. For example, if iLeftButton and iRightButton
                    // hold the same code, that entry updates only button 1.
                    if (m_keyCode.iLeftButton == KeyTable.KEY_CODE[i, j])
                    {
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.KEY_NAME[i, j]);
                        keyAssignment[0].CbFunction.SelectedIndex = 1;
                        keyAssignment[0].TbKeyboardName.Text = KeyTable.KEY_NAME[i, j];
                    }
                    else if (m_keyCode.iRightButton == KeyTable.KEY_CODE[i, j])
                    {
                        BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.KEY_NAME[i, j]);
                        keyAssignment[1].CbFunction.SelectedIndex = 1;
                        keyAssignment[1].TbKeyboardName.Text = KeyTable.KEY_NAME[i, j];
                    }
                    else if (m_keyCode.iMiddleButton == KeyTable.KEY_CODE[i, j])
                    {
                        BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.KEY_NAME[i, j]);
                        keyAssignment[2].CbFunction.SelectedIndex = 1;
                        keyAssignment[2].TbKeyboardName.Text = KeyTable.KEY_NAME[i, j];
                    }
                    else if (m_keyCode.iScrollUp == KeyTable.KEY_CODE[i, j])
                    {
                        BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.KEY_NAME[i, j]);
                        keyAssignment[3].CbFunction.SelectedIndex = 1;
                        keyAssignment[3].TbKeyboardName.Text = KeyTable.KEY_NAME[i, j];
                    }
                    else if (m_keyCode.iScrollDown == KeyTable.KEY_CODE[i, j])
                    {
                        BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.KEY_NAME[i, j]);
                        keyAssignment[4].CbFunction.SelectedIndex = 1;
                        keyAssignment[4].TbKeyboardName.Text = KeyTable.KEY_NAME[i, j];
                    }
                    else if (m_keyCode.iDPI1 == KeyTable.KEY_CODE[i, j])
                    {
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.KEY_NAME[i, j]);
                        keyAssignment[5].CbFunction.SelectedIndex = 1;
                        keyAssignment[5].TbKeyboardName.Text = KeyTable.KEY_NAME[i, j];
                    }
                }
            }
        }

        /// <summary>
        /// Position i in MOUSE_KEY_CODE is also the CbMouseFunction index and the MOUSE_NAME index,
        /// so the combo's items follow table order. For example, if iScrollUp equals
        /// MOUSE_KEY_CODE[3], button 4 shows MOUSE_NAME[3] and its mouse combo selects item 3.
        /// </summary>
        private void CheckMouseOptions()
        {
            for (int i = 0; i < KeyTable.MOUSE_KEY_CODE.Length; i++)
            {
                if (m_keyCode.iLeftButton == KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[i]);
                    keyAssignment[0].CbFunction.SelectedIndex = 0;
                    keyAssignment[0].CbMouseFunction.SelectedIndex = i;
                }
                else if (m_keyCode.iRightButton == KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[i]);
                    keyAssignment[1].CbFunction.SelectedIndex = 0;
                    keyAssignment[1].CbMouseFunction.SelectedIndex = i;
                }
                else if (m_keyCode.iMiddleButton == KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[i]);
                    keyAssignment[2].CbFunction.SelectedIndex = 0;
                    keyAssignment[2].CbMouseFunction.SelectedIndex = i;
                }
                else if (m_keyCode.iScrollUp == KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[i]);
                    keyAssignment[3].CbFunction.SelectedIndex = 0;
                    keyAssignment[3].CbMouseFunction.SelectedIndex = i;
                }
                else if (m_keyCode.iScrollDown == KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[i]);
                    keyAssignment[4].CbFunction.SelectedIndex = 0;
                    keyAssignment[4].CbMouseFunction.SelectedIndex = i;
                }
                else if (m_keyCode.iDPI1 == KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[i]);
                    keyAssignment[5].CbFunction.SelectedIndex = 0;
                    keyAssignment[5].CbMouseFunction.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Reads Function Index for each button from the ini and applies it to CbFunction. When the
        /// value is 2, the macro combo takes Macro Index and the big label shows the translated
        /// Macro Name.
        /// </summary>
        private void CheckMacroOptions()
        {
            for (int i = 0; i < NUMBER_OF_TOP_BUTTONS; i++)
            {
                string section = "Button " + (i + 1).ToString();
                // Convert.ToInt32 returns 0 for a null string and throws on non-numeric text.
                int nFunctionIndex = Convert.ToInt32(IniHelper.getInstance().getConfig(section, "Function Index"));
                keyAssignment[i].CbFunction.SelectedIndex = nFunctionIndex;
                // For example, Button 3 with Function Index 2 and Macro Index 1 selects macro item
                // 1 and shows its Macro Name on BtnBigLabelButton3.
                if (nFunctionIndex == 2)
                {
                    keyAssignment[i].CbMacro.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig(section, "Macro Index"));
                    Button bigLabel = GetBigLabelButton(i);
                    if (bigLabel != null)
                    {
                        bigLabel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig(section, "Macro Name"));
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as the macro pass for function index 3. The shortcut combo takes Windows
        /// shortcut Index, and the big label shows the chosen shortcut.
        /// </summary>
        private void CheckWindowsShortcutsOptions()
        {
            for (int i = 0; i < NUMBER_OF_TOP_BUTTONS; i++)
            {
                string section = "Button " + (i + 1).ToString();
                int nFunctionIndex = Convert.ToInt32(IniHelper.getInstance().getConfig(section, "Function Index"));
                keyAssignment[i].CbFunction.SelectedIndex = nFunctionIndex;
                if (nFunctionIndex == 3)
                {
                    keyAssignment[i].CbWindowsShortcuts.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig(section, "Windows shortcut Index"));
                    Button bigLabel = GetBigLabelButton(i);
                    if (bigLabel != null)
                    {
                        // The label comes from the combo's displayed item, passed through
                        // MultiLang. SaveChange instead uses WINDOWS_SHORTCUTS for the stored
                        // display text.
                        bigLabel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Multimedia codes set function index 4. Position i in MULTIMEDIA_KEY_CODE is also the
        /// CbMultimedia index and the MULTIMEDIA name index.
        /// </summary>
        private void CheckMultimediaOptions()
        {
            for (int i = 0; i < KeyTable.MULTIMEDIA_KEY_CODE.Length; i++)
            {
                if (m_keyCode.iLeftButton == KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MULTIMEDIA[i]);
                    keyAssignment[0].CbFunction.SelectedIndex = 4;
                    keyAssignment[0].CbMultimedia.SelectedIndex = i;
                }
                else if (m_keyCode.iRightButton == KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MULTIMEDIA[i]);
                    keyAssignment[1].CbFunction.SelectedIndex = 4;
                    keyAssignment[1].CbMultimedia.SelectedIndex = i;
                }
                else if (m_keyCode.iMiddleButton == KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MULTIMEDIA[i]);
                    keyAssignment[2].CbFunction.SelectedIndex = 4;
                    keyAssignment[2].CbMultimedia.SelectedIndex = i;
                }
                else if (m_keyCode.iScrollUp == KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MULTIMEDIA[i]);
                    keyAssignment[3].CbFunction.SelectedIndex = 4;
                    keyAssignment[3].CbMultimedia.SelectedIndex = i;
                }
                else if (m_keyCode.iScrollDown == KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MULTIMEDIA[i]);
                    keyAssignment[4].CbFunction.SelectedIndex = 4;
                    keyAssignment[4].CbMultimedia.SelectedIndex = i;
                }
                else if (m_keyCode.iDPI1 == KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MULTIMEDIA[i]);
                    keyAssignment[5].CbFunction.SelectedIndex = 4;
                    keyAssignment[5].CbMultimedia.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Small labels carry only their number, with the same ApplyTemplate-before-FindName order
        /// as the big ones.
        /// </summary>
        private void CreateLabelButton_Small()
        {
            BtnSmallLabelButton1.ApplyTemplate();
            TextBox tb_btn1 = BtnSmallLabelButton1.Template.FindName("TbSerialNumber", BtnSmallLabelButton1) as TextBox;
            tb_btn1.Text = "1";


            BtnSmallLabelButton2.ApplyTemplate();
            TextBox tb_btn2 = BtnSmallLabelButton2.Template.FindName("TbSerialNumber", BtnSmallLabelButton2) as TextBox;
            tb_btn2.Text = "2";


            BtnSmallLabelButton3.ApplyTemplate();
            TextBox tb_btn3 = BtnSmallLabelButton3.Template.FindName("TbSerialNumber", BtnSmallLabelButton3) as TextBox;
            tb_btn3.Text = "3";


            BtnSmallLabelButton4.ApplyTemplate();
            TextBox tb_btn4 = BtnSmallLabelButton4.Template.FindName("TbSerialNumber", BtnSmallLabelButton4) as TextBox;
            tb_btn4.Text = "4";


            BtnSmallLabelButton5.ApplyTemplate();
            TextBox tb_btn5 = BtnSmallLabelButton5.Template.FindName("TbSerialNumber", BtnSmallLabelButton5) as TextBox;
            tb_btn5.Text = "5";


            BtnSmallLabelButton6.ApplyTemplate();
            TextBox tb_btn6 = BtnSmallLabelButton6.Template.FindName("TbSerialNumber", BtnSmallLabelButton6) as TextBox;
            tb_btn6.Text = "6";
        }

        /// <summary>
        /// Sends one ChangeKey per top button. The first argument is the button's fixed device code
        /// and the second is its m_keyCode value: 496 left, 497 right, 498 middle, 488 scroll up,
        /// 489 scroll down, 486 DPI1.
        /// </summary>
        private void SetKeyChange()
        {
            //sendCommand to ChangeKey
            Protocol.getInstance().ChangeKey(496, m_keyCode.iLeftButton);
            Protocol.getInstance().ChangeKey(497, m_keyCode.iRightButton);
            Protocol.getInstance().ChangeKey(498, m_keyCode.iMiddleButton);
            Protocol.getInstance().ChangeKey(488, m_keyCode.iScrollUp);
            Protocol.getInstance().ChangeKey(489, m_keyCode.iScrollDown);
            Protocol.getInstance().ChangeKey(486, m_keyCode.iDPI1);
        }

        /// <summary>
        /// Sends an identity mapping (a code to itself) for each key whose stored value differs
        /// from its own code. This covers the six top buttons plus iDPI2 (487), iButton4 (484) and
        /// iButton5 (485), which this file does not otherwise set. For example, if iScrollUp holds
        /// a keyboard code, ChangeKey(488, 488) is sent; if it already holds 488, nothing is sent
        /// for it.
        /// </summary>
        private void ResetKeyChange()
        {
            if (m_keyCode.iLeftButton != 496)
            {
                Protocol.getInstance().ChangeKey(496, 496);
            }
            if (m_keyCode.iRightButton != 497)
            {
                Protocol.getInstance().ChangeKey(497, 497);
            }
            if (m_keyCode.iMiddleButton != 498)
            {
                Protocol.getInstance().ChangeKey(498, 498);
            }
            if (m_keyCode.iScrollUp != 488)
            {
                Protocol.getInstance().ChangeKey(488, 488);
            }
            if (m_keyCode.iScrollDown != 489)
            {
                Protocol.getInstance().ChangeKey(489, 489);
            }
            if (m_keyCode.iDPI1 != 486)
            {
                Protocol.getInstance().ChangeKey(486, 486);
            }

            if (m_keyCode.iDPI2 != 487)
            {
                Protocol.getInstance().ChangeKey(487, 487);
            }
            if (m_keyCode.iButton4 != 484)
            {
                Protocol.getInstance().ChangeKey(484, 484);
            }
            if (m_keyCode.iButton5 != 485)
            {
                Protocol.getInstance().ChangeKey(485, 485);
            }
            // Replaces m_keyCode with the device's key info, so the stored codes now reflect what
            // the device reports rather than the values compared above.
            m_keyCode = Protocol.getInstance().GetKeyInfo();
        }

        /// <summary>
        /// Writes each panel's choice to its ini section and sends ChangeKey to the device. The one
        /// exception is a keyboard choice whose name matches no table entry, which writes and sends
        /// nothing. m_keyCode is not updated from the new choices.
        /// </summary>
        private void SaveChange()
        {
            // Disabled before any other work, so Save is already off if a later step throws.
            BtnSave.IsEnabled = false;
            int nMainCode = 0;
            int nSubCode = 0;

            // A macro or shortcut button first resets the device's mapping. That runs once, before
            // any button is sent, so it undoes none of the mappings this save sends.
            if (Array.Exists(keyAssignment, ka => ka.CbFunction.SelectedIndex == 2 || ka.CbFunction.SelectedIndex == 3))
            {
                // Besides resetting the device, this call replaces m_keyCode with the device's key
                // info. After such a save, m_keyCode therefore holds that reading rather than the
                // new mappings.
                ResetKeyChange();
            }

            // The mouse, keyboard and multimedia branches write Function Index, set Macro Index
            // and Windows shortcut Index to -1 and Macro Name to empty. They also store Select
            // Index, display and code, which LoadConfigData reads back.
            for (int i = 0; i < keyAssignment.Length; i++)
            {
                string section = "Button " + (i + 1).ToString();
                // Button i's own device code, taken from the first entries of MOUSE_KEY_CODE in
                // button order. Sending it with a chosen code remaps that button.
                nMainCode = KeyTable.MOUSE_KEY_CODE[i];
                if (keyAssignment[i].CbFunction.SelectedIndex == 0)
                {
                    //set mouse function
                    nSubCode = KeyTable.MOUSE_KEY_CODE[keyAssignment[i].CbMouseFunction.SelectedIndex];
                    // The mouse combo index picks the code from MOUSE_KEY_CODE and the name from
                    // MOUSE_NAME; display stores the translated name.
                    IniHelper.getInstance().setConfig(section, "Function Index", "0");
                    IniHelper.getInstance().setConfig(section, "Macro Index", "-1");
                    IniHelper.getInstance().setConfig(section, "Macro Name", "");
                    IniHelper.getInstance().setConfig(section, "Windows shortcut Index", "-1");
                    IniHelper.getInstance().setConfig(section, "Select Index", keyAssignment[i].CbMouseFunction.SelectedIndex.ToString());
                    IniHelper.getInstance().setConfig(section, "display", MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[keyAssignment[i].CbMouseFunction.SelectedIndex]));
                    IniHelper.getInstance().setConfig(section, "code", Convert.ToString(nSubCode));
                    Protocol.getInstance().ChangeKey(nMainCode, nSubCode);
                }
                else if (keyAssignment[i].CbFunction.SelectedIndex == 1)
                {
                    //set keyboard
                    for (int j = 0; j < KeyTable.COL; j++)
                    {
                        // Matches the panel's untranslated key name against KEY_NAME. The break
                        // leaves only the inner loop, so the scan continues through later columns.
                        // If no name matches, nothing is written or sent for this button and its
                        // ini keeps its previous values.
                        for (int k = 0; k < KeyTable.ROW; k++)
                        {
                            if (KeyTable.KEY_NAME[j, k].Equals(keyAssignment[i].TbKeyboardName.Text))
                            {
                                nSubCode = KeyTable.KEY_CODE[j, k];
                                IniHelper.getInstance().setConfig(section, "Function Index", "1");
                                IniHelper.getInstance().setConfig(section, "Macro Index", "-1");
                                IniHelper.getInstance().setConfig(section, "Macro Name", "");
                                IniHelper.getInstance().setConfig(section, "Windows shortcut Index", "-1");
                                IniHelper.getInstance().setConfig(section, "Select Index", "-1");
                                IniHelper.getInstance().setConfig(section, "display", keyAssignment[i].TbKeyboardName.Text);
                                IniHelper.getInstance().setConfig(section, "code", Convert.ToString(nSubCode));
                                Protocol.getInstance().ChangeKey(nMainCode, nSubCode);
                                break;
                            }
                        }
                    }
                }
                else if (keyAssignment[i].CbFunction.SelectedIndex == 2)
                {
                    //set macro
                    nMainCode = KeyTable.MOUSE_KEY_CODE[i];
                    // Macro and shortcut buttons are both sent MOUSE_KEY_CODE[7] as their new
                    // code, while the ini "code" stores the button's own code. In this method the
                    // chosen macro is recorded only in the ini.
                    nSubCode = KeyTable.MOUSE_KEY_CODE[7];
                    Protocol.getInstance().ChangeKey(nMainCode, nSubCode);
                    IniHelper.getInstance().setConfig(section, "Windows shortcut Index", "-1");
                    IniHelper.getInstance().setConfig(section, "Function index", "2");
                    IniHelper.getInstance().setConfig(section, "Macro Name", keyAssignment[i].CbMacro.SelectionBoxItem.ToString());
                    IniHelper.getInstance().setConfig(section, "Macro Index", keyAssignment[i].CbMacro.SelectedIndex.ToString());
                    IniHelper.getInstance().setConfig(section, "display", keyAssignment[i].CbMacro.SelectionBoxItem.ToString());
                    IniHelper.getInstance().setConfig(section, "code", Convert.ToString(nMainCode));
                }
                else if (keyAssignment[i].CbFunction.SelectedIndex == 3)
                {
                    //set windows shortcut
                    nMainCode = KeyTable.MOUSE_KEY_CODE[i];
                    // The stored display text comes from WINDOWS_SHORTCUTS through MultiLang. The
                    // shortcut index is also written under Select Index.
                    nSubCode = KeyTable.MOUSE_KEY_CODE[7];
                    Protocol.getInstance().ChangeKey(nMainCode, nSubCode);
                    IniHelper.getInstance().setConfig(section, "Macro Index", "-1");
                    IniHelper.getInstance().setConfig(section, "Macro Name", "");
                    IniHelper.getInstance().setConfig(section, "Function index", "3");
                    IniHelper.getInstance().setConfig(section, "Windows shortcut index", keyAssignment[i].CbWindowsShortcuts.SelectedIndex.ToString());
                    IniHelper.getInstance().setConfig(section, "Select Index", keyAssignment[i].CbWindowsShortcuts.SelectedIndex.ToString());
                    IniHelper.getInstance().setConfig(section, "display", MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.WINDOWS_SHORTCUTS[keyAssignment[i].CbWindowsShortcuts.SelectedIndex]));
                    IniHelper.getInstance().setConfig(section, "code", Convert.ToString(nMainCode));
                }
                else if (keyAssignment[i].CbFunction.SelectedIndex == 4)
                {
                    //set multimedia
                    nSubCode = KeyTable.MULTIMEDIA_KEY_CODE[keyAssignment[i].CbMultimedia.SelectedIndex];
                    // Follows the mouse pattern with MULTIMEDIA_KEY_CODE and MULTIMEDIA;
                    // CbMultimedia.SelectedIndex is used directly as the array index.
                    IniHelper.getInstance().setConfig(section, "Function Index", "4");
                    IniHelper.getInstance().setConfig(section, "Macro Index", "-1");
                    IniHelper.getInstance().setConfig(section, "Macro Name", "");
                    IniHelper.getInstance().setConfig(section, "Windows shortcut Index", "-1");
                    IniHelper.getInstance().setConfig(section, "Select Index", keyAssignment[i].CbMultimedia.SelectedIndex.ToString());
                    IniHelper.getInstance().setConfig(section, "display", MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MULTIMEDIA[keyAssignment[i].CbMultimedia.SelectedIndex]));
                    IniHelper.getInstance().setConfig(section, "code", Convert.ToString(nSubCode));
                    Protocol.getInstance().ChangeKey(nMainCode, nSubCode);
                }
            }
        }

        /// <summary>
        /// Sets the six top-button fields to their own device codes and gives button i the mouse
        /// function with combo item i. LoadConfigData starts from this state and keeps it for any
        /// "9999" button. Only m_keyCode and the combos change here; the labels, ini and device are
        /// untouched.
        /// </summary>
        private void LoadDefaultData()
        {
            m_keyCode.iLeftButton = 496;
            m_keyCode.iRightButton = 497;
            m_keyCode.iMiddleButton = 498;
            m_keyCode.iScrollUp = 488;
            m_keyCode.iScrollDown = 489;
            m_keyCode.iDPI1 = 486;
            keyAssignment[0].CbFunction.SelectedIndex = 0;
            keyAssignment[0].CbMouseFunction.SelectedIndex = 0;
            keyAssignment[1].CbFunction.SelectedIndex = 0;
            keyAssignment[1].CbMouseFunction.SelectedIndex = 1;
            keyAssignment[2].CbFunction.SelectedIndex = 0;
            keyAssignment[2].CbMouseFunction.SelectedIndex = 2;
            keyAssignment[3].CbFunction.SelectedIndex = 0;
            keyAssignment[3].CbMouseFunction.SelectedIndex = 3;
            keyAssignment[4].CbFunction.SelectedIndex = 0;
            keyAssignment[4].CbMouseFunction.SelectedIndex = 4;
            keyAssignment[5].CbFunction.SelectedIndex = 0;
            keyAssignment[5].CbMouseFunction.SelectedIndex = 5;
        }

        /// <summary>
        /// Shows the default mouse names on the big labels, reselects the defaults, and resets
        /// Function Index and the macro and shortcut keys in every section. It writes no code or
        /// display and sends nothing to the device. It enables Save, so the device and saved codes
        /// change only when SaveChange runs.
        /// </summary>
        private void LoadDefaultUI()
        {
            BtnSave.IsEnabled = true;
            BtnBigLabelButton1.ApplyTemplate();
            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[0]);
            keyAssignment[0].CbFunction.SelectedIndex = 0;
            keyAssignment[0].CbMouseFunction.SelectedIndex = 0;

            BtnBigLabelButton2.ApplyTemplate();
            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[1]);
            keyAssignment[1].CbFunction.SelectedIndex = 0;
            keyAssignment[1].CbMouseFunction.SelectedIndex = 1;

            BtnBigLabelButton3.ApplyTemplate();
            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[2]);
            keyAssignment[2].CbFunction.SelectedIndex = 0;
            keyAssignment[2].CbMouseFunction.SelectedIndex = 2;

            BtnBigLabelButton4.ApplyTemplate();
            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[3]);
            keyAssignment[3].CbFunction.SelectedIndex = 0;
            keyAssignment[3].CbMouseFunction.SelectedIndex = 3;

            BtnBigLabelButton5.ApplyTemplate();
            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[4]);
            keyAssignment[4].CbFunction.SelectedIndex = 0;
            keyAssignment[4].CbMouseFunction.SelectedIndex = 4;

            BtnBigLabelButton6.ApplyTemplate();
            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, KeyTable.MOUSE_NAME[5]);
            keyAssignment[5].CbFunction.SelectedIndex = 0;
            keyAssignment[5].CbMouseFunction.SelectedIndex = 5;

            for (int i = 0; i < keyAssignment.Length; i++)
            {
                string section = "Button " + (i + 1).ToString();
                IniHelper.getInstance().setConfig(section, "Function Index", "0");
                IniHelper.getInstance().setConfig(section, "Macro Index", "-1");
                IniHelper.getInstance().setConfig(section, "Macro Name", "");
                IniHelper.getInstance().setConfig(section, "Windows shortcut Index", "-1");
            }
        }

        /// <summary>
        /// Acts only when the control becomes visible (NewValue true). Loading must come before
        /// labelling because the Check passes read m_keyCode. Any exception, for example from
        /// parsing the ini, is shown, and the control keeps whatever was set before it.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((Boolean)e.NewValue == true)
                {
                    LoadConfigData();
                    CreateLabelButton();
                }
            }
            catch (Exception be)
            {
                MessageBox.Show("[StrixImpact][Buttons_VisibleChanged] Exception: " + be.Message.ToString());
            }
        }

        private void Button_Click(object sender, EventArgs e)
        {
            //設定大按鈕的面板顯示
            if (sender == BtnBigLabelButton1 || sender == BtnSmallLabelButton1)
            {
                // The big and small label buttons of the same number open the same panel, and the
                // big label is always the one passed to it. This method only shows panels and
                // never hides them.
                keyAssignment[0].SetButtonName(BtnBigLabelButton1, "Button1");
                keyAssignment[0].Visibility = Visibility.Visible;
            }
            else if (sender == BtnBigLabelButton2 || sender == BtnSmallLabelButton2)
            {
                keyAssignment[1].SetButtonName(BtnBigLabelButton2, "Button2");
                keyAssignment[1].Visibility = Visibility.Visible;
            }
            else if (sender == BtnBigLabelButton3 || sender == BtnSmallLabelButton3)
            {
                keyAssignment[2].SetButtonName(BtnBigLabelButton3, "Button3");
                keyAssignment[2].Visibility = Visibility.Visible;
            }
            else if (sender == BtnBigLabelButton4 || sender == BtnSmallLabelButton4)
            {
                keyAssignment[3].SetButtonName(BtnBigLabelButton4, "Button4");
                keyAssignment[3].Visibility = Visibility.Visible;
            }
            else if (sender == BtnBigLabelButton5 || sender == BtnSmallLabelButton5)
            {
                keyAssignment[4].SetButtonName(BtnBigLabelButton5, "Button5");
                keyAssignment[4].Visibility = Visibility.Visible;
            }
            else if (sender == BtnBigLabelButton6 || sender == BtnSmallLabelButton6)
            {
                keyAssignment[5].SetButtonName(BtnBigLabelButton6, "Button6");
                keyAssignment[5].Visibility = Visibility.Visible;
            }
            else if (sender == BtnSave)
            {
                // Save ends with the Save button disabled; nothing in this file re-enables it
                // except the Default path.
                SaveChange();
            }
            else if (sender == BtnDefault)
            {
                // Defaults go into m_keyCode and the combos first, then the labels and ini are
                // updated; the device changes only on the next Save.
                LoadDefaultData();
                LoadDefaultUI();
            }
        }

    }
}
