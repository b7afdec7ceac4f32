/*
 * Stores and restores the state of Windows Forms controls in an INI file under the user's
 * application-data folder, using the Win32 profile-string functions. GetString and SetString wrap
 * those calls. Each Load and Save overload converts one control kind to and from text through
 * them. A Load passes the control's current value as the default, so a missing key writes that
 * same value back, and each Save uses the text format its matching Load parses.
 */
using System;               // Int32
using System.Globalization;
using System.Runtime.InteropServices;   // DllImport
using System.Text;          // Encoding
using System.IO;            // new in Framework 2.0

using System.Windows.Forms;	// CheckBox

namespace CIniFile
{

    public class CLASS_IniFile
    {

        #region - Constructors -

        /// <summary>
        /// The folder and file name are fixed. The folder is created if it is missing, and the API
        /// functions create the file itself on the first write.
        /// </summary>
        public CLASS_IniFile()
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            path += "\\ST4030A_L_R_for_Coil_DEMO";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            this.strIniFileName = path + "\\ST4030A_L_R_for_Coil_DEMO.ini";
        }

        #endregion

        #region - Public Methods -

        public string GetString(string inSection, string inEntry, string inDefault)
        {
            // BUFFER_SIZE must stay at or below 65535, or Convert.ToUInt16 throws
            // OverflowException. Values longer than the buffer come back cut short, and the API's
            // return count is ignored.
            StringBuilder returnValue = new StringBuilder(BUFFER_SIZE);
            NativeMethods.GetPrivateProfileString(
                inSection,
                inEntry,
                inDefault,
                returnValue,
                Convert.ToUInt16(returnValue.Capacity, CultureInfo.InvariantCulture),
                this.strIniFileName
            );

            return returnValue.ToString();
        }

        public void SetString(string inSection, string inEntry, string inText)
        {
            // The API's result is ignored, so a failed write raises no error here.
            NativeMethods.WritePrivateProfileString(inSection, inEntry, inText, this.strIniFileName);
        }

        public void Load(string inSection, string inEntry, TextBox Item)
        {
            string ret1 = GetString(inSection, inEntry, Item.Text);
            Item.Text = ret1;
        }

        public void Save(string inSection, string inEntry, TextBox Item)
        {
            SetString(inSection, inEntry, Item.Text);
        }

        public void Load(string inSection, string inEntry, RadioButton Item)
        {

            // Boolean.Parse accepts only "True" or "False", ignoring case. Any other stored text
            // throws FormatException.
            string ret1 = GetString(inSection, inEntry, Item.Checked.ToString());
            Item.Checked = Boolean.Parse(ret1);

        }

        public void Save(string inSection, string inEntry, RadioButton Item)
        {
            SetString(inSection, inEntry, Item.Checked.ToString());
        }

        public void Load(string inSection, string inEntry, NumericUpDown Item)
        {
            // The value is saved and parsed as invariant culture, so it reads back the same under
            // any decimal separator. It is clamped to Minimum and Maximum so setting Value cannot
            // throw.
            decimal ret1 = (decimal)Double.Parse(GetString(inSection, inEntry, Item.Value.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
            if (ret1 < Item.Minimum) { ret1 = Item.Minimum; }
            if (ret1 > Item.Maximum) { ret1 = Item.Maximum; }
            Item.Value = ret1;
        }

        public void Save(string inSection, string inEntry, NumericUpDown Item)
        {
            SetString(inSection, inEntry, Item.Value.ToString(CultureInfo.InvariantCulture));
        }

        public void Load(string inSection, string inEntry, ComboBox Item)
        {
            // The stored index must be valid for the items the control has when Load runs, or
            // setting SelectedIndex throws, so load after the items are filled.
            string ret1 = GetString(inSection, inEntry, Item.SelectedIndex.ToString());
            Item.SelectedIndex = Int32.Parse(ret1);
        }

        public void Save(string inSection, string inEntry, ComboBox Item)
        {
            SetString(inSection, inEntry, Item.SelectedIndex.ToString());
        }

        public void Load(string inSection, string inEntry, TabControl Item)
        {
            string ret1 = GetString(inSection, inEntry, Item.SelectedIndex.ToString());
            Item.SelectedIndex = Int32.Parse(ret1);
        }

        public void Save(string inSection, string inEntry, TabControl Item)
        {
            SetString(inSection, inEntry, Item.SelectedIndex.ToString());
        }

        public void Load(string inSection, string inEntry, CheckBox Item)
        {

            string ret1 = GetString(inSection, inEntry, Item.Checked.ToString());
            Item.Checked = Boolean.Parse(ret1);
        }

        public void Save(string inSection, string inEntry, CheckBox Item)
        {
            SetString(inSection, inEntry, Item.Checked.ToString());
        }

        #endregion

        #region - Private Parts -

        #region - NativeMethods -

        /// <summary>
        /// DllImport defaults to ANSI marshalling here. With best-fit mapping off and
        /// ThrowOnUnmappableChar on, a section, key or value holding characters outside the ANSI
        /// code page throws ArgumentException instead of being silently substituted.
        /// </summary>
        internal static class NativeMethods
        {
            [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString", BestFitMapping = false, ThrowOnUnmappableChar = true)]
            public static extern uint GetPrivateProfileString(
                string strSection,
                string strEntry,
                string strDefault,
                StringBuilder sbfBuff,
                uint uitSize,
                string strFilNam);
            [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileString", BestFitMapping = false, ThrowOnUnmappableChar = true)]
            public static extern uint WritePrivateProfileString(
                string strSection,
                string strEntry,
                string strVal,
                string strFilNam);
        }

        #endregion

        #region - Fields -

        string strIniFileName;
        /// <summary>
        /// The buffer holds 16384 characters, which is the size GetString passes to the API.
        /// </summary>
        const int BUFFER_SIZE = 16384;

        #endregion

        #endregion

    }
}
