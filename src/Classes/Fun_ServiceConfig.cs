using RSLink.SQLBK;
using System;
using System.IO;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace _001_SQLBK.Classes
{
    internal class Fun_ServiceConfig
    {
        public ServiceConfig _serviceConfig;
        public bool CreateLoad_ServiceConfig()
        {
            // Construct the file path sett to the base
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServiceConfig.json");

            // Check if the file exists
            bool fileExists = File.Exists(filePath);

            // Create an instance of the ServiceConfig class
            _serviceConfig = new ServiceConfig();

            try
            {
                if (!fileExists)
                {
                    // If the file doesn't exist, create a JSON string and write it to the file
                    string jsonServiceConfig = JsonConvert.SerializeObject(_serviceConfig, Formatting.Indented);
                    File.WriteAllText(filePath, jsonServiceConfig);
                    return true;
                }
                else
                {
                    // If the file exists, read it and deserialize into _serviceConfig
                    string jsonServiceConfig = File.ReadAllText(filePath);
                    _serviceConfig = JsonConvert.DeserializeObject<ServiceConfig>(jsonServiceConfig);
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

        public bool SaveServiceConfig(ServiceConfig serviceConfig)
        {
            try
            {
                string jsonServiceConfig = JsonConvert.SerializeObject(serviceConfig, Formatting.Indented);
                File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServiceConfig.json"), jsonServiceConfig);
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
