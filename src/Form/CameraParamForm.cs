/*
 * Dialog for picking a camera's shutter speed and aperture from JSON configs that hold "choices"
 * and "value". FillChoices fills each combo and stores the current value in its Tag. On OK,
 * ChosenValue reports a selection only when it differs from that stored value, and null otherwise.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace CymeLio
{
    public partial class CameraParamForm : Form
    {
        public string selectShutter;

        public string selectAperture;

        public CameraParamForm()
        {
            InitializeComponent();
        }

        public void SetShutter(JObject config)
        {
            FillChoices(comboBoxShutter, config);
        }

        public void SetAperture(JObject config)
        {
            FillChoices(comboBoxAperture, config);
        }

        private static void FillChoices(ComboBox box, JObject config)
        {
            // A null config disables the box and leaves it empty, so ChosenValue later returns
            // null for it.
            box.Enabled = config != null;
            if (config == null)
            {
                return;
            }
            foreach (JToken choice in config["choices"])
            {
                box.Items.Add(choice.ToString());
            }
            box.Tag = config["value"].ToString();
            // If the current value is not among the choices, nothing is selected, and ChosenValue
            // returns null until the user picks an item.
            box.SelectedItem = box.Tag;
        }

        private static string ChosenValue(ComboBox box)
        {
            // Null means "no change": with Tag "x", selecting "x" yields null, while selecting "y"
            // yields "y".
            if (!box.Enabled || box.SelectedItem == null || (string)box.SelectedItem == (string)box.Tag)
            {
                return null;
            }
            return (string)box.SelectedItem;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            selectShutter = ChosenValue(comboBoxShutter);
            selectAperture = ChosenValue(comboBoxAperture);
        }
    }
}
