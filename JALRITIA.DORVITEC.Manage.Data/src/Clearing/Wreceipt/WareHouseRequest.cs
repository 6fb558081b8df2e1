/*
 * Builds request messages for warehouse query, add, delete and edit. Each method creates a message
 * with a command code from "600" to "603", bound to the active market from RuntimeValues. It fills
 * one new row with keyed fields, logs the message at debug level and returns it without sending
 * it. Query and add leave out optional strings that are null or empty, while edit writes every
 * field as given.
 */
using System;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    public class WareHouseRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(WareHouseRequest));

        /// <summary>
        /// 仓库信息查询
        /// </summary>
        /// <param name="wareHouseName">仓库名称，可为NULL</param>
        /// <param name="curPosition">当前页码</param>
        /// <param name="perPage">每页记录数</param>
        /// <returns></returns>
        public static Message WareHouseQuery(String wareHouseName, int curPosition, int perPage, String goodName)
        {
            // When both the name and the goods name are null or empty, only the paging keys are
            // sent. For example, WareHouseQuery(null, 1, 20, null) yields a row with "2"=1 and
            // "3"=20.
            Message requestMessage = Packet.CreateRequestMessage("600",
                RuntimeValues.ActiveMarketId);
            DataRow dataRow = requestMessage.NewRow();

            if (!String.IsNullOrEmpty(goodName))
            {
                dataRow.SetString("4", goodName);
            }

            if (!String.IsNullOrEmpty(wareHouseName))
            {
                dataRow.SetString("1", wareHouseName);
            }
            dataRow.SetInt("2", curPosition);
            dataRow.SetInt("3", perPage);
            logger.Debug(requestMessage.ToString());
            return requestMessage;
        }

        //仓库名称 必填
        //仓库地址 必填
        //仓库电话 选填
        //联系人 选填
        //联系人电话 选填
        //备注 选填
        public static Message WareHouseAdd(String name, String address, String phone, String contactor, String contactPhone, String remark)
        {
            // Add uses code "601". Keys "1" to "6" follow the parameter order, and fields that are
            // not filled are simply absent from the row.
            Message requestMessage = Packet.CreateRequestMessage("601",
                RuntimeValues.ActiveMarketId);
            DataRow dataRow = requestMessage.NewRow();

            // The name is written without a check, unlike the optional fields after it, so a null
            // name goes straight to SetString.
            dataRow.SetString("1", name);
            if (!String.IsNullOrEmpty(address))
            {
                dataRow.SetString("2", address );
            }
            if (!String.IsNullOrEmpty(phone))
            {
                dataRow.SetString("3", phone);
            }
            if (!String.IsNullOrEmpty(contactor))
            {
                dataRow.SetString("4", contactor);
            }
            if (!String.IsNullOrEmpty(contactPhone))
            {
                dataRow.SetString("5", contactPhone);
            }
            if (!String.IsNullOrEmpty(remark))
            {
                dataRow.SetString("6", remark);
            }
            logger.Debug(requestMessage.ToString());
            return requestMessage;
        }

        public static Message WareHouseDelete(long wareHouseId)
        {
            Message requestMessage = Packet.CreateRequestMessage("602",
                RuntimeValues.ActiveMarketId);
            DataRow dataRow = requestMessage.NewRow();

            // Delete carries only the id, under "1".
            dataRow.SetLong("1", wareHouseId);
            logger.Debug(requestMessage.ToString());
            return requestMessage;
        }

        public static Message WareHouseEdit(long wareHouseId, String name, String address, String phone, String contactor, String contactPhone, String remark)
        {
            Message requestMessage = Packet.CreateRequestMessage("603",
                RuntimeValues.ActiveMarketId);
            DataRow dataRow = requestMessage.NewRow();

            // Edit writes keys "1" to "7" unconditionally, so a null or empty argument is sent as
            // given rather than left out. The keys are shifted by one from WareHouseAdd because
            // the id takes "1".
            dataRow.SetLong("1", wareHouseId);
            dataRow.SetString("2", name);
            dataRow.SetString("3", address);
            dataRow.SetString("4", phone);
            dataRow.SetString("5", contactor);
            dataRow.SetString("6", contactPhone);
            dataRow.SetString("7", remark);
            logger.Debug(requestMessage.ToString());
            return requestMessage;
        }
    }
}
