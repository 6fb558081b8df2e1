namespace JALRITIA.DORVITEC.Manage.Data.Base
{
	using System.Collections.Generic;
	using JALRITIA.Logs;
	using JALRITIA.Net;
	using JALRITIA.DORVITEC.Manage.Runtime;

	/// <summary> 
	/// 单独处理前台类 
	/// </summary>  
	public class OperatorInfoDetail
	{
		/// <summary> 
		/// 列表项 
		/// </summary> 
		/// <param name="id">id</param> 
		/// <param name="account">pri_act</param> 
		/// <param name="name">pri_name</param> 
		/// <param name="pass">pri_pwd</param> 
		/// <param name="type">sys_type</param> 
		/// <param name="isCa">is_ca</param> 
		/// <param name="isMac">is_mac</param> 
		/// <param name="mac">mac</param> 
		/// <param name="session">session</param> 
		/// <param name="status">status</param>  
		/// <param name="role">角色</param>  
		/// <param name="memberId">交易商代码</param>
		public OperatorInfoDetail(long id, string account, string name, string pass,
			string type, bool isCa, bool isMac, string mac, long session, string status, List<RoleInfo> role, string memberId)
		{
			// The constructor stores every value as given, with no checks; role may be null, which
			// the add request would then fail on when it walks QueryRole.
			this.QueryId = id;
			this.QueryAccount = account;
			this.QueryName = name;
			this.QueryPassWord = pass;
			this.QueryType = type;
			this.QueryIsCa = isCa;
			this.QueryIsMac = isMac;
			this.QueryMacAddress = mac;
			this.QuerySession = session;
			this.QueryStatus = status;
			// The list is stored by reference, so later changes by the caller show up here.
			this.QueryRole = role;
			this.MemberId = memberId;
		}

		/// <summary> 
		/// 操作员Id 
		/// </summary>  
		public long QueryId { get; private set; }

		/// <summary> 
		/// 登录帐号 
		/// </summary>  
		public string QueryAccount { get; private set; }

		/// <summary> 
		/// 别名 
		/// </summary>  
		public string QueryName { get; private set; }

		///<summary>
		/// 密码
		///</summary>
		public string QueryPassWord { get; private set; }

		/// <summary>
		/// 类型 
		/// </summary>
		public string QueryType { get; private set; }

		/// <summary> 
		/// CA启用 
		/// </summary>  
		public bool QueryIsCa { get; private set; }

		/// <summary> 
		/// MAC启用 
		/// </summary>  
		public bool QueryIsMac { get; private set; }

		/// <summary> 
		/// MAC地址 
		/// </summary> 
		public string QueryMacAddress { get; private set; }

		/// <summary> 
		/// 会话超时 
		/// </summary> 
		public long QuerySession { get; private set; }


		/// <summary>
		/// 操作员状态
		/// </summary>
		public string QueryStatus { get; private set; }

		///<summary>
		/// 角色
		///</summary>
		public List<RoleInfo> QueryRole;

		/// <summary> 
		/// 交易商代码 
		/// </summary> 
		public  string MemberId { get; private set; }

		/// <summary> 
		/// ToString做定制化处理 
		/// </summary>  
		public override string ToString()
		{
			// An account that is null or empty still yields an empty string, never null, so list
			// controls that call ToString always get text.
			if (!string.IsNullOrEmpty(this.QueryAccount))
			{
				return this.QueryAccount;
			}
			return string.Empty;
		}

	}
}
