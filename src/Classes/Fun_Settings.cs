using RSLink.SQLBK;
using System;
using System.IO;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace _001_SQLBK.Classes
{
    internal class Fun_Settings
    {
        public Settings _settings;
        /// <summary>
        /// Reads Settings.json from the application folder, or writes default settings there when
        /// it is absent. False means an exception occurred and was shown.
        /// </summary>
        public bool CreateLoad_Settings()
        {
            // Construct the file path sett to the base
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.json");

            // Check if the file exists
            bool fileExists = File.Exists(filePath);

            // Create an instance of the Settings class
            _settings = new Settings();

            try
            {
                if (!fileExists)
                {
                    // If the file doesn't exist, create a JSON string and write it to the file
                    string jsonSettings = JsonConvert.SerializeObject(_settings, Formatting.Indented);
                    File.WriteAllText(filePath, jsonSettings);
                    return true;
                }
                else
                {
                    // If the file exists, read it and deserialize into _settings
                    string jsonSettings = File.ReadAllText(filePath);
                    // A file holding only null leaves _settings null while this still returns
                    // true.
                    _settings = JsonConvert.DeserializeObject<Settings>(jsonSettings);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Handle any exceptions here
                MessageBox.Show(ex.ToString(), ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Overwrites the file CreateLoad_Settings reads. Password must already be encrypted, since
        /// Fun_SQLServer decrypts it. Errors are swallowed and give false.
        /// </summary>
        public bool SaveSettings(Settings settings)
        {
            try
            {
                string jsonSettings = JsonConvert.SerializeObject(settings, Formatting.Indented);
                File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.json"), jsonSettings);
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
