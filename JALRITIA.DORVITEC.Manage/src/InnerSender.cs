using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage
{
	/// <summary>
	/// 一个服务连接的发送者
	/// </summary>
	internal class InnerSender : JALRITIA.DORVITEC.Manage.Data.Sender
	{
		public ConnectionAddress Address { get; set; }
		public Sender Sender { private get; set; }
		public String SessionId { get; set; }

		public Int64 Send(Message message, AsyncCallback callback, object @object)
		{
			return Sender.Send(SessionId, message, callback, @object);
		}

		public Int64 Send(JALRITIA.DORVITEC.Manage.Data.ServiceMode service, Message message, AsyncCallback callback, object @object)
		{
			return Sender.Send(service, message, callback, @object);
		}
	}
}
