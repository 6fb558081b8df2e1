/*
 * Supplies bill page settings as keyed strings plus page and download addresses with parameters.
 */
namespace JALRITIA.DORVITEC.Trade.Controls
{
	/// <summary>
	/// 单据页面配置接口
	/// </summary>
	public interface IBillConfig
	{
		string this[string key] { get; }

		string Url { get; }
		string UrlParams { get; }
		string DownloadUrl { get; }
		string DOwnloadParams { get; }
	}
}
