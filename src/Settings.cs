/*
 * A plain property bag for the connection, output, cloud-storage and database-selection settings,
 * filled from and written back to Settings.json. Every string starts empty and Databases starts as
 * an empty sequence, so a new instance has no nulls and serializes with empty values.
 */
using System.Collections.Generic;
using System.Linq;

namespace RSLink.SQLBK
{
    /// <summary>
    /// The connection, output and Azure settings kept in Settings.json; Password and
    /// AzureConnectionString hold AES ciphertext.
    /// </summary>
    public class Settings
    {
        public string Server { get; set; } = string.Empty;
        public string Instance { get; set; } = string.Empty;
        public string Username { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string OutputPath { get; set; } = string.Empty;
        public string AwsKeyPublic { get; set; } = string.Empty;
        public string AwsKeySecret { get; set; } = string.Empty;
        public string AwsKeyBucket { get; set; } = string.Empty;
        public string AzureConnectionString { get; set; } = string.Empty;
        public string AzureContainerName { get; set; } = string.Empty;
        public bool AzureEnabled { get; set; }
        public bool BackupAll { get; set; }
        public IEnumerable<string> Databases { get; set; } = Enumerable.Empty<string>();
    }
}
