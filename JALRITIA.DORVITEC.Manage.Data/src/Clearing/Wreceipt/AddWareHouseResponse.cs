/*
 * Three converters for warehouse add, delete and edit replies. Each one logs the whole message at
 * debug level and returns null, so a caller gets no data back and any result code in the message
 * is not read here.
 */
using System;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data;


namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    public class AddWareHouseInfoResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(AddWareHouseInfoResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());


            // Null is returned whatever the reply holds, so a caller cannot tell success from
            // failure by the return value.
            return null;
        }
    }

    public class DeleteWareHouseResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DeleteWareHouseResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }
    }

    public class EditWareHouseResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(EditWareHouseResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }
    }
}
