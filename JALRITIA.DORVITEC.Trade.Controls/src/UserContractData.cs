/*
 * Stores a user's chosen contract ids for each exchange in a UTF-8 text file, one id per line.
 * Load and Write both create the folder and an empty file if they are missing, so on first use
 * Load returns an empty array. Write replaces the whole file and then raises UserContractChanged
 * with the array it wrote and a null sender.
 */
using System;
using System.IO;
using System.Text;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    internal static class UserContractData
    {
        public static event EventHandler<DataEventArgs<string[]>> UserContractChanged;

        /// <summary>
        /// {0} is the user id and {1} is the exchange id. The result is appended to UserConfig.HOME
        /// with no separator added between them.
        /// </summary>
        private const string FILE = @"data/{0}/ChooseContracts_{1}";

        public static string[] Load(string userId, string exchangeId)
        {
            var file = new FileInfo(UserConfig.HOME + string.Format(FILE, userId, exchangeId));
            if (!file.Directory.Exists)
            {
                file.Directory.Create();
            }

            if (!file.Exists)
            {
                // Create returns an open stream. Closing it at once frees the file before it is
                // read.
                file.Create().Close();
            }

            return File.ReadAllLines(file.FullName, Encoding.UTF8);
        }

        public static void Write(string userId, string exchangeId, string[] contractIds)
        {
            var file = new FileInfo(UserConfig.HOME + string.Format(FILE, userId, exchangeId));
            if (!file.Directory.Exists)
            {
                file.Directory.Create();
            }

            if (!file.Exists)
            {
                file.Create().Close();
            }

            File.WriteAllLines(file.FullName, contractIds,Encoding.UTF8);
            // The event is null when nothing has subscribed. The sender is null because the class
            // is static.
            if (UserContractChanged != null)
            {
                UserContractChanged(null, new DataEventArgs<string[]>(contractIds));
            }
        }
    }
}
