/*
 * Holds two text fields that start empty and a nullable flag that starts true.
 */
namespace JALRITIA.DORVITEC.Manage.Trade {
    class QueryInfoCH {
        public string goodsIdCH = string.Empty;
        public string goodsNameCH = string.Empty;
        /// <summary>
        /// Being nullable, the flag can also be set to null besides true and false.
        /// </summary>
        public bool? status = true;
    }
}
