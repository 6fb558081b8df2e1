/*
 * Builds the region query request (message type 151) for the active market and turns its reply
 * into a list of region records. Request.Create puts up to four optional filters into one body
 * row. Response.Convert maps each reply row to a Response holding id, name, post code, area code,
 * parent id and leaf flag. Both sides address fields by the same numeric tags, and the reply adds
 * tags 5 and 6.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
//区域信息
namespace JALRITIA.DORVITEC.Manage.Data.Base
{
    //区域信息
    public class RegionInfo
    {
        /// <summary>
        /// Shared by both nested classes; Response.Convert reaches it through the outer class name.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(RegionInfo));

        //区域信息查询
        public class Query
        {
            public const string MESSAGE_TYPE = "151";
            //------------------------------Request----------------------------------
            public class Request
            {
                private const string REGION_ID = "1";
                private const string REGION_NAME = "2";
                private const string POST_CODE = "3";
                private const string AREA_CODE = "4";

                /// <summary>
                /// Every filter defaults to null, so a caller may pass any subset by name.
                /// </summary>
                public static Message Create(
                    string regionId = null, string regionName = null,
                    string postCode = null, string areaCode = null)
                {
                    Message request = Packet.CreateRequestMessage(
                        MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                    var bodyRow = request.NewRow()
                        .SetString(REGION_ID, regionId)
                        .SetString(REGION_NAME, regionName)
                        .SetString(POST_CODE, postCode)
                        .SetString(AREA_CODE,areaCode);
                    // When the body row reports itself empty, the message's last row is removed,
                    // which is the one NewRow just added. A query with no filter values then goes
                    // out with no body row.
                    if (bodyRow.IsEmpty)
                        request.RemoveAt(request.Count - 1);
                    logger.Debug("查询区域信息请求包:"+request.ToString());
                    return request;
                }
            }

            //------------------------------Response----------------------------------
            public class Response : MessageConverter
            {
                private const string REGION_ID = "1";
                private const string REGION_NAME = "2";
                private const string POST_CODE = "3";
                private const string AREA_CODE = "4";
                private const string PARENT_ID = "5";
                private const string LEAF = "6";

                public long RegionId { get; private set; }

                public string RegionName { get; private set; }

                public string PostCode { get; private set; }

                public string AreaCode { get; private set; }

                public long ParentId { get; private set; }

                public bool Leaf { get; private set; }

                /// <summary>
                /// A null name and an empty name both give string.Empty, so the result is never
                /// null.
                /// </summary>
                public override string ToString()
                {
                    if (!string.IsNullOrEmpty(RegionName))
                        return RegionName;
                    return string.Empty;
                }

                /// <summary>
                /// Called on any instance, it ignores that instance's own properties and returns a
                /// new List&lt;Response&gt;. There is one entry per message row, in row order, so
                /// an empty reply gives an empty list.
                /// </summary>
                public object Convert(Net.Message message)
                {
                    RegionInfo.logger.Debug("查询区域信息应答包:"+message.ToString());
                    var regionInfos = new List<Response>();
                    foreach (DataRow groupRow in message)
                    {
                        regionInfos.Add(new Response
                        {
                            RegionId = groupRow.GetLong(REGION_ID),
                            RegionName = groupRow.GetString(REGION_NAME),
                            PostCode = groupRow.GetString(POST_CODE),
                            AreaCode = groupRow.GetString(AREA_CODE),
                            ParentId = groupRow.GetLong(PARENT_ID),
                            Leaf = groupRow.GetBool(LEAF)
                        });
                    }
                    return regionInfos;
                }
            }
        }
    }
}
