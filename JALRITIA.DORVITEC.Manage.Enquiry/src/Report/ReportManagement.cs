/*
 * Builds the report page's URL parameter. The user fields and the server time are each transformed
 * with Coder.Code, packed into one byte array, Base64-encoded with Coder64, made URL-usable and
 * prefixed with "tp_code=".
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Utils;


namespace JALRITIA.DORVITEC.Manage.Enquiry.Report 
{
	/// <summary>
	/// 报表查询管理
	/// </summary>
	public class ReportManagement 
	{
		private static byte[] REPORT_DEFAULT_KEY = new byte[]{0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00};
		public const string PARAM_KEY_NAME="tp_code=";

				/// <summary>
		/// 访问页面带的参数
		/// </summary>
		/// <param name="operaId">操作用户</param>
		/// <param name="memberid">网关编号</param>
		/// <param name="path">访问报表路径</param>
		/// <param name="startTime">统计开始时间</param>
		/// <param name="endTime">统计结束时间</param>
		/// <param name="servertime">服务器时间</param>
		public static string GetRepostParam(DateTime servertime,string operaId,string memberid,
			string path,string startTime,string endTime)
		{
			string result=string.Empty;
			// The time in Java milliseconds, as decimal text, feeds the per-call key.
			long servertimes=ToolUtils.CShapTicksToJavaMillisecond(servertime.Ticks);
			// A NUL joins the fields, so a field containing '\0' would shift the split.
			string forenquir=operaId.ToString()+'\0'+memberid+'\0'+path+'\0'+startTime+'\0'+endTime;
			byte[] userbyte=Encoding.Default.GetBytes(forenquir);
			byte[] servertimebyte=Encoding.Default.GetBytes(servertimes.ToString());	
			byte[] keybyte=new byte[REPORT_DEFAULT_KEY.Length];
			REPORT_DEFAULT_KEY.CopyTo(keybyte,0);
			// The shared key is copied, then combined with the time text to form this call's key.
			keybyte=Coder.Code(keybyte,servertimebyte);			
			byte[] timenakedcode=Coder.Code(servertimebyte,REPORT_DEFAULT_KEY);
			
			byte[] keybytecode=Coder.Code(userbyte,keybyte);
			// Layout: the coded time, one zero byte, then the coded fields. For example, 3 and 10
			// bytes make 14 bytes with the zero at index 3.
			byte[] resbyte=new byte[timenakedcode.Length
			                        +keybytecode.Length
			                        +1];
			timenakedcode.CopyTo(resbyte,0);
			resbyte[timenakedcode.Length]=0;
			keybytecode.CopyTo(resbyte,timenakedcode.Length+1);
			result=UrlReplace(Encoding.Default.GetString(Coder64.Encode(resbyte)));
			return PARAM_KEY_NAME+result;
		}
		/// <summary>
		/// 解析参数
		/// </summary>
		public static string ParamParse(string code)
		{
			return string.Empty;
		}
	
		/// <summary>
		/// 替换为合法字符串
		/// </summary>
		public static string UrlReplace(string str)
		{
			// Escapes only '+' and '=', so "ab+c==" becomes "ab%2Bc%3D%3D".
			str=str.Replace("+","%2B");
			str=str.Replace("=","%3D");
			return str;
		}
	}
}
