/*
 * Builds the device's main page: one profile row, the three function panels (Buttons, Performance
 * and Lighting) stacked in CvFunction, and the tab radio buttons that pick which panel shows.
 * getInstance and the constructor both store the page in m_instance. Each time the page becomes
 * visible, it checks a default tab if none is checked. It then rebuilds the language-dependent
 * items through LoadMultiLanguages, using the static LANGUAGE_CODE.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ModelConfigLib;

namespace StrixImpact
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Number of profile rows built by CreateProfileList and the length of tbProfileName; with
        /// 1, the loop there runs once.
        /// </summary>
        private const int PROFILE_SIZE = 1;
        private static MainPage m_instance;
        //profile name textbox array
        private System.Windows.Controls.TextBox[] tbProfileName = new TextBox[PROFILE_SIZE];
        /// <summary>
        /// Static, so it is shared by every MainPage and read by the language loaders below; it
        /// starts at 0, a code that MultiLang.getLanguageString sends to its default English
        /// branch.
        /// </summary>
        public static int LANGUAGE_CODE = 0;
        /// <summary>
        /// Returns the stored MainPage, building one on the first call. The constructor also stores
        /// itself, so a MainPage created with new becomes the object later calls return.
        /// </summary>
        public static MainPage getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new MainPage();
            }

            return m_instance;
        }
        public MainPage()
        {
            try
            {
                // Must run first: CreateProfileList, the radio buttons and CvFunction all use
                // elements created from the XAML.
                InitializeComponent();
                CreateProfileList();
                // There is one profile.
                IniHelper.getInstance().setProfileIndex(1);
                ModelConfigLib.Protocol.getInstance().LoadStrixImpactLibraryAP();
                // The three panels come from their own getInstance calls and are stacked in
                // CvFunction; FunctionTab_Checked decides which one is visible.
                CvFunction.Children.Add(Buttons.getInstance());
                CvFunction.Children.Add(Performance.getInstance());
                CvFunction.Children.Add(Lighting.getInstance());

                // The default tab and language text are applied on each show rather than here, so
                // a language change takes effect the next time the page becomes visible.
                IsVisibleChanged += _IsVisibleChanged;

                m_instance = this;
            }
            catch (Exception ex)
            {
                // A failure in any step above is reported here and construction still finishes,
                // with the remaining steps (such as hooking IsVisibleChanged) left undone.
                System.Windows.MessageBox.Show("[StrixImpact][MainPage] Exception: " + ex.Message);
            }
        }

        private void CreateProfileList()
        {
            try
            {
                for (int i = 0; i < PROFILE_SIZE; i++)
                {
                    //initial main page,profile,template
                    System.Windows.Controls.ListViewItem lvItem = new System.Windows.Controls.ListViewItem();
                    lvItem.Style = (Style)FindResource("LvItemStyle_Profile");
                    // A template's named parts exist only after it is applied; without this call,
                    // Template.FindName on the next line finds nothing.
                    lvItem.ApplyTemplate();

                    // If the template holds no TextBox named TbProfileName, the as cast yields
                    // null and setting Text throws, which the catch below reports.
                    tbProfileName[i] = lvItem.Template.FindName("TbProfileName", lvItem) as System.Windows.Controls.TextBox;

                    tbProfileName[i].Text = "Profile 1";
                    LvProfile.Items.Add(lvItem);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("[StrixImpact][CreateProfileList] Exception: " + ex.Message);
            }
        }


        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                //initial main page
                if ((bool)e.NewValue)
                {
                    // A tab is picked only when none is checked, as on the first show; a tab
                    // chosen earlier stays checked on later shows.
                    if(RBtnButtons.IsChecked == false && RBtnPerformance.IsChecked == false && RBtnLighting.IsChecked == false)
                    {
                        RBtnButtons.IsChecked = true;
                    }

                    // Passes the stored code back in, so the language items are rebuilt for the
                    // current language each time the page is shown.
                    LoadMultiLanguages(LANGUAGE_CODE);
                }
      
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("[StrixImpact][MainPage_VisibleChanged] Exception: " + ex.Message);
            }
        }

        private void Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void ProfileName_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {

        }
        private void ProfileLink_Click(object sender, EventArgs e)
        {

        }
        #region Function Event
        private void FunctionTab_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // All three panels are hidden first, so at most one is visible afterwards; an
                // unchecked or unknown sender leaves none shown.
                Buttons.getInstance().Visibility = Visibility.Hidden;
                Performance.getInstance().Visibility = Visibility.Hidden;
                Lighting.getInstance().Visibility = Visibility.Hidden;

                if (sender == RBtnButtons)
                {
                    if (RBtnButtons.IsChecked == true)
                    {
                        Buttons.getInstance().Visibility = Visibility.Visible;
                    }
                }
                else if (sender == RBtnPerformance)
                {
                    if (RBtnPerformance.IsChecked == true)
                    {
                        Performance.getInstance().Visibility = Visibility.Visible;
                    }
                }
                else if (sender == RBtnLighting)
                {
                    if (RBtnLighting.IsChecked == true)
                    {
                        Lighting.getInstance().Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("[StrixImpact][FunctionTab_Checked] Exception: " + ex.Message);
            }
        }
        #endregion
       

        /*===============================================================================================*/
        #region Set Language
        public void SetLanguage(int iLanguageCode)
        {
            LANGUAGE_CODE = iLanguageCode;
        }
        public void LoadMultiLanguages(int iLanguageCode)
        {
            // Must come first, because the section loaders read LANGUAGE_CODE rather than the
            // argument.
            SetLanguage(iLanguageCode);
            LoadMultiLanguages_MainPage();
            LoadMultiLanguages_Buttons();
            LoadMultiLanguages_KeyAssignment();
            LoadMultiLanguages_Performance();
            LoadMultiLanguages_Lighting();
            LoadMultiLanguages_Calibration();
        }


        private void LoadMultiLanguages_MainPage()
        {

        }
        #endregion
        /*===============================================================================================*/
        #region Language_Buttons
        private void LoadMultiLanguages_Buttons()
        {
        }
        #endregion
        /*===============================================================================================*/
        #region Language_Key_Assignment
        private void LoadMultiLanguages_KeyAssignment()
        {
            try
            {
                // Each key assignment rebuilds its function items; an exception on one ends the
                // loop, so later entries keep their old items.
                for (int i = 0; i < Buttons.getInstance().keyAssignment.Length; i++)
                {
                    Buttons.getInstance().keyAssignment[i].CreateFunctionItem();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("[StrixImpact][LoadMultiLanguages_KeyAssignment] Exception: " + ex.Message);
            }
        }
        #endregion
        /*===============================================================================================*/
        #region Language_Performance
        private void LoadMultiLanguages_Performance()
        {

        }
        #endregion
        /*===============================================================================================*/
        #region Language_Lighting
        /// <summary>
        /// This function will be called when the page becomes visible and the language is loaded.
        /// </summary>
        private void LoadMultiLanguages_Lighting()
        {
            try
            {
                // Uses the static code, so the effect list follows whatever SetLanguage last
                // stored.
                Lighting.getInstance().CreateEffectList(LANGUAGE_CODE);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("[StrixImpact][LoadMultiLanguages_Lighting] Exception: " + ex.Message);
            }
        }
        #endregion
        /*===============================================================================================*/
        #region Language_Calibration
        private void LoadMultiLanguages_Calibration()
        {

        }
        #endregion
    }
}
