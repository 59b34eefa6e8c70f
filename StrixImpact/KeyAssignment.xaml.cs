using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using KeyTable = StrixImpact.Define.KeyTable;

namespace StrixImpact
{
    /// <summary>
    /// The panel that assigns a function to one button. Buttons reads and sets its controls;
    /// CbFunction's index is the function that SaveChange stores.
    /// </summary>
    public partial class KeyAssignment : UserControl
    {
        /// <summary>
        /// In the order of the function index: mouse, keyboard, macro, Windows shortcuts,
        /// multimedia.
        /// </summary>
        private static readonly string[] FUNCTION_NAME =
        {
            "Mouse function", "Keyboard function", "Macro", "Windows shortcuts", "Multimedia"
        };

        /// <summary>
        /// The option control of each function, by function index.
        /// </summary>
        private Control[] m_option;

        /// <summary>
        /// The big label button that shows this panel's choice.
        /// </summary>
        private Button m_btnLabel;

        public KeyAssignment()
        {
            InitializeComponent();
            m_option = new Control[] { CbMouseFunction, TbKeyboardName, CbMacro, CbWindowsShortcuts, CbMultimedia };

            // Every list is filled here: Buttons selects indexes before the language is loaded.
            CreateFunctionItem();
            foreach (string strName in KeyTable.MOUSE_NAME)
            {
                CbMouseFunction.Items.Add(strName);
            }
            if (Directory.Exists(Macro.MACRO_DIR))
            {
                foreach (string strFile in Directory.GetFiles(Macro.MACRO_DIR, "*.GMAC"))
                {
                    CbMacro.Items.Add(Path.GetFileNameWithoutExtension(strFile));
                }
            }
            foreach (string strName in KeyTable.WINDOWS_SHORTCUTS)
            {
                CbWindowsShortcuts.Items.Add(strName);
            }
            foreach (string strName in KeyTable.MULTIMEDIA)
            {
                CbMultimedia.Items.Add(strName);
            }
            ShowOption();
        }

        /// <summary>
        /// Rebuilds the function texts in MainPage.LANGUAGE_CODE and keeps the selected index.
        /// </summary>
        public void CreateFunctionItem()
        {
            int iSelectedIndex = CbFunction.SelectedIndex;
            CbFunction.Items.Clear();
            foreach (string strName in FUNCTION_NAME)
            {
                CbFunction.Items.Add(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, strName));
            }
            CbFunction.SelectedIndex = iSelectedIndex;
        }

        public void SetButtonName(Button btnLabel, string strButtonName)
        {
            m_btnLabel = btnLabel;
            TbButtonName.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, strButtonName);
        }

        private void ShowOption()
        {
            for (int i = 0; i < m_option.Length; i++)
            {
                m_option[i].Visibility = (i == CbFunction.SelectedIndex) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Puts the chosen function's option on the label and enables Buttons' Save. Only called
        /// for the user's own choices, not for the selections Buttons makes while loading.
        /// </summary>
        private void ChoiceMade()
        {
            if (m_btnLabel == null || CbFunction.SelectedIndex < 0)
                return;

            Control option = m_option[CbFunction.SelectedIndex];
            string strName = (option is ComboBox) ? Convert.ToString(((ComboBox)option).SelectedItem) : TbKeyboardName.Text;
            if (!strName.Equals(""))
            {
                m_btnLabel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, strName);
            }
            Buttons.getInstance().BtnSave.IsEnabled = true;
        }

        /// <summary>
        /// A selection is the user's when it is made from the open list or with the keyboard.
        /// </summary>
        private bool IsUserChoice(ComboBox cb)
        {
            return cb.IsDropDownOpen || cb.IsKeyboardFocusWithin;
        }

        private void CbFunction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ShowOption();
                if (IsUserChoice(CbFunction))
                {
                    ChoiceMade();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("[StrixImpact][CbFunction_SelectionChanged] Exception: " + ex.Message);
            }
        }

        private void Option_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (IsUserChoice((ComboBox)sender))
                {
                    ChoiceMade();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("[StrixImpact][Option_SelectionChanged] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Shows the KEY_NAME of the pressed key: its Key name is found in KEY_SYS_NAME, and the
        /// name at the same [col, row] is the one SaveChange matches.
        /// </summary>
        private void TbKeyboardName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                e.Handled = true;
                string strSysName = e.Key.ToString();
                for (int col = 0; col < KeyTable.COL; col++)
                {
                    for (int row = 0; row < KeyTable.ROW; row++)
                    {
                        if (KeyTable.KEY_SYS_NAME[col, row].Equals(strSysName))
                        {
                            TbKeyboardName.Text = KeyTable.KEY_NAME[col, row];
                            ChoiceMade();
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("[StrixImpact][TbKeyboardName_PreviewKeyDown] Exception: " + ex.Message);
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Hidden;
        }
    }
}
