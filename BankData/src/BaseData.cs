/*
 * Supports a four-level lookup of bank branches: province, then city, then bank, then branch. Each
 * Request builder sends the names chosen so far as columns 1 to 3 of one row, and the matching
 * Response parser turns every row of the reply into an info object. The info classes inherit from
 * one another, so a BankBranchInfo also carries its province, city and bank names. The names
 * parsed at one level match the arguments the next level's builder takes.
 */
using System.Collections.Generic;
using System.Text;

namespace BankData
{
    public partial class Data
    {
        public class BaseData
        {
            public class ProvinceInfo
            {
                public string ProvinceName { get; set; }

                /// <summary>
                /// Returns only the name at this level. Each subclass overrides it again, so a list
                /// shows the deepest name each object holds.
                /// </summary>
                public override string ToString()
                {
                    return ProvinceName;
                }
            }

            /// <summary>
            /// Extends ProvinceInfo instead of referring to one, so every city object repeats its
            /// province name.
            /// </summary>
            public class CityInfo : ProvinceInfo
            {
                public string CityName { get; set; }

                public override string ToString()
                {
                    return CityName;
                }
            }

            public class BankInfo : CityInfo
            {
                public string BankName { get; set; }

                public override string ToString()
                {
                    return BankName;
                }
            }

            /// <summary>
            /// Leaf of the hierarchy. BankBranchID is the only identifier the parsers return; every
            /// other field is a name.
            /// </summary>
            public class BankBranchInfo : BankInfo
            {
                public string BankBranchName { get; set; }

                public string BankBranchID { get; set; }

                public override string ToString()
                {
                    return BankBranchName;
                }
            }

            public static class Request
            {
                public static JALRITIA.Net.Message Province(string marketId, string operatorID)
                {
                    JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.Province, marketId, null, null, operatorID, null);
                    // An empty row is added although no field is set, so the request carries one
                    // row with no columns.
                    message.NewRow();
                    logger.Debug("查询省份信息请求:" + message.Header.ToString());
                    return message;
                }

                public static JALRITIA.Net.Message City(string marketId, string operatorID, string provinceName)
                {
                    JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.City, marketId, null, null, operatorID, null);
                    JALRITIA.Net.DataRow Row1 = message.NewRow();
                    // Column 1 filters by province. The bank and branch requests keep that key and
                    // add the city in column 2 and the bank in column 3.
                    Row1.SetString("1", provinceName);
                    logger.Debug("查询城市信息请求:" + message.Header.ToString());
                    return message;
                }

                public static JALRITIA.Net.Message Bank(string marketId, string operatorID, string provinceName, string cityName)
                {
                    JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.Bank, marketId, null, null, operatorID, null);
                    JALRITIA.Net.DataRow Row1 = message.NewRow();
                    Row1.SetString("1", provinceName).SetString("2", cityName);
                    logger.Debug("查询总行信息请求:" + message.Header.ToString());
                    return message;
                }

                public static JALRITIA.Net.Message BankBranch(string marketId, string operatorID, string provinceName, string cityName, string bankName)
                {
                    JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.BankBranch, marketId, null, null, operatorID, null);
                    JALRITIA.Net.DataRow Row1 = message.NewRow();
                    Row1.SetString("1", provinceName).SetString("2", cityName).SetString("3", bankName);
                    logger.Debug("查询支行信息请求:" + message.Header.ToString());
                    return message;
                }
            }

            public static class Response
            {
                public static class Province
                {
                    /// <summary>
                    /// Creates one ProvinceInfo per row, in row order. A reply with no rows skips
                    /// the loop and returns an empty list, never null.
                    /// </summary>
                    public static List<ProvinceInfo> Parse(JALRITIA.Net.Message message)
                    {
                        List<ProvinceInfo> insts = new List<ProvinceInfo>();
                        if (message.Count > 0)
                        {
                            for (int i = 0; i < message.Count; i++)
                            {
                                ProvinceInfo inst = new ProvinceInfo();
                                inst.ProvinceName = message[i].GetString("1");
                                insts.Add(inst);
                            }
                        }
                        logger.Debug("查询省份信息应答:" + message.Header.ToString());
                        return insts;
                    }
                }

                public static class City
                {
                    /// <summary>
                    /// Reads the province from column 1 and the city from column 2 of each row, so
                    /// every CityInfo keeps its parent province name.
                    /// </summary>
                    public static List<CityInfo> Parse(JALRITIA.Net.Message message)
                    {
                        List<CityInfo> insts = new List<CityInfo>();
                        if (message.Count > 0)
                        {
                            for (int i = 0; i < message.Count; i++)
                            {
                                CityInfo inst = new CityInfo();
                                inst.ProvinceName = message[i].GetString("1");
                                inst.CityName = message[i].GetString("2");
                                insts.Add(inst);
                            }
                        }
                        logger.Debug("查询城市信息应答:" + message.Header.ToString());
                        return insts;
                    }
                }

                public static class Bank
                {
                    /// <summary>
                    /// Adds the bank name from column 3 to the two columns the city parser reads.
                    /// </summary>
                    public static List<BankInfo> Parse(JALRITIA.Net.Message message)
                    {
                        List<BankInfo> insts = new List<BankInfo>();
                        if (message.Count > 0)
                        {
                            for (int i = 0; i < message.Count; i++)
                            {
                                BankInfo inst = new BankInfo();
                                inst.ProvinceName = message[i].GetString("1");
                                inst.CityName = message[i].GetString("2");
                                inst.BankName = message[i].GetString("3");
                                insts.Add(inst);
                            }
                        }
                        logger.Debug("查询总行信息应答:" + message.Header.ToString());
                        return insts;
                    }
                }

                public static class BankBranch
                {
                    /// <summary>
                    /// Columns 1 to 5 map to province, city, bank, branch name and branch ID. For
                    /// example, a reply with three rows returns three BankBranchInfo objects in row
                    /// order.
                    /// </summary>
                    public static List<BankBranchInfo> Parse(JALRITIA.Net.Message message)
                    {
                        List<BankBranchInfo> insts = new List<BankBranchInfo>();
                        if (message.Count > 0)
                        {
                            for (int i = 0; i < message.Count; i++)
                            {
                                BankBranchInfo inst = new BankBranchInfo();
                                inst.ProvinceName = message[i].GetString("1");
                                inst.CityName = message[i].GetString("2");
                                inst.BankName = message[i].GetString("3");
                                inst.BankBranchName = message[i].GetString("4");
                                inst.BankBranchID = message[i].GetString("5");
                                insts.Add(inst);
                            }
                        }
                        logger.Debug("查询支行信息应答:" + message.Header.ToString());
                        return insts;
                    }
                }
            }
            /// <summary>
            /// Codes 185 to 188, one per lookup level. The Request and Response class for each
            /// level share the same name.
            /// </summary>
            public static class MessageType
            {
                public const string Province = "185";
                public const string City = "186";
                public const string Bank = "187";
                public const string BankBranch = "188";
            }
        }
    }
}
