using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace _001_SQLBK.Classes
{
    internal class Fun_Activations
    {
        public Activation _activation;

        /// <summary>
        /// Reads Activation.skbk from the application folder, or writes a default one when it is
        /// absent. Returns false only when reading, writing or parsing throws, after showing the
        /// exception.
        /// </summary>
        public bool CreateLoad_Activation()
        {
            // Construct the file path sett to the base
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Activation.skbk");

            // Check if the file exists
            bool fileExists = File.Exists(filePath);

            // Create an instance of the Activation class
            _activation = new Activation();

            try
            {
                if (!fileExists)
                {
                    // If the file doesn't exist, create a JSON string and write it to the file
                    string _activationjson = JsonConvert.SerializeObject(_activation, Formatting.Indented);
                    File.WriteAllText(filePath, _activationjson);
                    return true;
                }
                else
                {
                    // If the file exists, read it and deserialize into _activation
                    string _activationjson = File.ReadAllText(filePath);
                    // A file holding only the JSON literal null deserializes to null, so
                    // _activation can be null even when this returns true.
                    _activation = JsonConvert.DeserializeObject<Activation>(_activationjson);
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
        /// Overwrites the same file that CreateLoad_Activation reads. Any failure is swallowed and
        /// reported only as false.
        /// </summary>
        public bool SaveActivation(Activation activation)
        {
            try
            {
                string _activationjson = JsonConvert.SerializeObject(activation, Formatting.Indented);
                File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Activation.skbk"), _activationjson);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }

}
