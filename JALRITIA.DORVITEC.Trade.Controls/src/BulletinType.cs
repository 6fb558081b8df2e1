namespace JALRITIA.DORVITEC.Trade.Controls
{
	/// <summary>
	/// 公告类型
	/// </summary>
	public enum BulletinType
	{
		/// <summary>
		/// Explicit values fix the number each kind maps to.
		/// </summary>
		Cancel = 0,	//撤单
		Deal = 1,		//成交回报
		Normal = 2,	//普通
	}
}
