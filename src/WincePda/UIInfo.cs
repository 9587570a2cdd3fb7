using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace WincePda
{
    /// <summary>
    /// The language of the user interface and the localised control texts, loaded from the
    /// strings file (RFID_LF.xml beside the exe).
    /// </summary>
    public class UIInfo
    {
        public enum LanguageType
        {
            EN,
            CN
        }

        public static LanguageType languageType = LanguageType.EN;

        // Texts of the loaded forms, keyed by form and control name.
        private static Dictionary<string, string> controlTexts = new Dictionary<string, string>();

        /// <summary>
        /// 根据系统界面语言设置语言类型 (Chinese gives CN, anything else EN)
        /// </summary>
        public static void GetLanguageType()
        {
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh")
                languageType = LanguageType.CN;
            else
                languageType = LanguageType.EN;
        }

        /// <summary>
        /// 读取窗体控件的显示文字: loads the texts of form from file + ".xml" in the current language.
        /// </summary>
        public static void GetControlName(string file, string form)
        {
            GetLanguageType();
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file + ".xml"));
            foreach (XmlElement text in doc.SelectNodes("/Strings/Form[@Name='" + form + "']/Text"))
            {
                controlTexts[form + "/" + text.GetAttribute("Name")] = text.GetAttribute(languageType.ToString());
            }
        }

        public class ControlName
        {
            public string this[string name, string form]
            {
                get { return controlTexts[form + "/" + name]; }
            }
        }
    }
}
