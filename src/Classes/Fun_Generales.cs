/*
 * Holds small helpers: a file dialog opened at a folder, a WMI lookup of a drive's volume serial
 * number, and a hash that turns that serial into a non-negative int client ID.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace _001_SQLBK.Classes
{
    internal class Fun_Generales
    {
        public void ShowBackUpFolder(string path)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.InitialDirectory = path;
                // With name validation and the file-exists check turned off, the dialog can be
                // used to browse the folder; its result is not read.
                ofd.ValidateNames = false;
                ofd.CheckFileExists = false;
                ofd.CheckPathExists = true;
                ofd.ShowDialog();
                ofd.Dispose();
            }
        }
        public string GetVolumeSerialNumber(string volume)
        {
            string volumeSerialNumber = string.Empty; // Default value

            string escapedVolume = volume?.Replace("\\", "\\\\").Replace("'", "\\'");
            // Backslashes and quotes are escaped for the WQL literal and a colon is appended, so
            // "C" matches DeviceID 'C:'; with no match the result stays empty, and the last match
            // wins.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher($"SELECT * FROM Win32_LogicalDisk WHERE DeviceID = '{escapedVolume}:'");

            foreach (ManagementObject queryObj in searcher.Get())
            {
                volumeSerialNumber = queryObj["VolumeSerialNumber"]?.ToString();
            }

            return volumeSerialNumber;
        }

        public int GetClientID(string VolumeSerialNumber)
        {
            return ConvertStringtoIn(VolumeSerialNumber);
        }
        static int ConvertStringtoIn(string input)
        {
            int value = 0;

            foreach (char c in input)
            {
                // Multiplies by 31 and adds each char; overflow wraps in the default unchecked
                // context and the mask clears the sign bit. Example "AB": 65, then 65*31+66 =
                // 2081; an empty string gives 0.
                value = (value * 31) + (int)c;
                value = value & Int32.MaxValue;
            }

            return value;
        }
    }
}
