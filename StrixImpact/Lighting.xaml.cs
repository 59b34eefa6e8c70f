using System;
using System.Windows;
using System.Windows.Controls;

namespace StrixImpact
{
    /// <summary>
    /// The lighting page: one effect and one colour, kept in the "Lighting" section of the
    /// profile ini.
    /// </summary>
    public partial class Lighting : UserControl
    {
        static private Lighting m_instance;

        /// <summary>
        /// The mouse's effects, in list order; the value stored and sent is the EffectType value.
        /// </summary>
        private static readonly int[] EFFECT_TYPE =
        {
            Define.EffectType.STATIC, Define.EffectType.BREATHING, Define.EffectType.COLOR_CYCLE, Define.EffectType.REACTIVE
        };
        private static readonly string[] EFFECT_NAME =
        {
            "Static", "Breathing", "Color cycle", "Reactive"
        };

        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }

        public Lighting()
        {
            InitializeComponent();
            m_instance = this;
            NudColorR.setColorName("R");
            NudColorG.setColorName("G");
            NudColorB.setColorName("B");
            CreateEffectList(MainPage.LANGUAGE_CODE);
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
        }

        /// <summary>
        /// Fills the effect list in the given language and keeps the selection.
        /// </summary>
        public void CreateEffectList(int iLanguageCode)
        {
            int iSelectedIndex = CbEffect.SelectedIndex;
            CbEffect.Items.Clear();
            foreach (string strName in EFFECT_NAME)
            {
                CbEffect.Items.Add(MultiLang.getInstance().getLanguageString(iLanguageCode, strName));
            }
            CbEffect.SelectedIndex = iSelectedIndex;
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Reloaded on every show, so unsaved changes are dropped.
                if ((bool)e.NewValue == true)
                {
                    LoadConfigData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("[StrixImpact][Lighting_VisibleChanged] Exception: " + ex.Message);
            }
        }

        private void LoadConfigData()
        {
            CbEffect.SelectedIndex = Array.IndexOf(EFFECT_TYPE, int.Parse(IniHelper.getInstance().getProfile("Lighting", "Effect")));
            NudColorR.setValue(int.Parse(IniHelper.getInstance().getProfile("Lighting", "ColorR")));
            NudColorG.setValue(int.Parse(IniHelper.getInstance().getProfile("Lighting", "ColorG")));
            NudColorB.setValue(int.Parse(IniHelper.getInstance().getProfile("Lighting", "ColorB")));
        }

        /// <summary>
        /// Writes the effect and colour to the profile, then sends them to the device.
        /// </summary>
        public void SaveLighting()
        {
            int iEffect = EFFECT_TYPE[CbEffect.SelectedIndex];
            int iColorR = NudColorR.getValue();
            int iColorG = NudColorG.getValue();
            int iColorB = NudColorB.getValue();

            IniHelper.getInstance().setProfile("Lighting", "Effect", iEffect.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorR", iColorR.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorG", iColorG.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorB", iColorB.ToString());

            Interface.getInstance().setLighting(iEffect, iColorR, iColorG, iColorB);
        }

        void Button_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == BtnSave)
                {
                    SaveLighting();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("[StrixImpact][Lighting_Button_Click] Exception: " + ex.Message);
            }
        }
    }
}
