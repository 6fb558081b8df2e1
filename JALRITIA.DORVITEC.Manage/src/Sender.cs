/*
 * Keeps one Client, opens a session for every connection address marked CanConnect, and tracks
 * each session in an InnerSender keyed by address Id. Client callbacks identify sessions by id
 * string, so each handler finds the InnerSender by session id and re-raises the event with its
 * ConnectionAddress. Along the way it writes a status text into the NetworkStates entry named
 * after the address. After connection init it sends a ticket request, and a type "4" reply with
 * response code "0" raises Login. Outgoing requests log their send ticks in sends, so matching
 * replies can update that address's up and down delay.
 */
using static JALRITIA.DORVITEC.Controls.StatusBarExtend;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage
{
	public class Sender : IDisposable, JALRITIA.DORVITEC.Manage.Data.Sender
	{
		/// <summary>
		/// 临时保存
		/// </summary>
		private const string KEY_MESSAGESENDTIME = "MESSAGESENDTIME";

		private Client client;
		
		/// <summary>
		/// Maps the value returned by socket.Send for each request to DateTime.Now ticks at send
		/// time. An entry is removed only when a non-request message carries that value under
		/// header "34", so requests that never get a matching reply stay here.
		/// </summary>
		private Dictionary<Int64, Int64> sends;

		private Boolean IsOtherAddressLogined = false;

		/// <summary>
		/// Keyed by ConnectionAddress.Name, not Id; every write in this class locks on this object.
		/// </summary>
		private NetworkStates netDelay;
		/// <summary>
		/// 网络延时
		/// </summary>
		public NetworkStates NetDelay
		{
			get { return netDelay; }
		}
		/// <summary>
		/// 需要连接的主机列表
		/// </summary>
		public Dictionary<String, ConnectionAddress> NeedConnectAddress { get; private set; }

		/// <summary>
		/// One InnerSender per ConnectionAddress.Id, replaced each time that address connects. The
		/// dictionary itself is the lock for lookups by session or service id.
		/// </summary>
		private Dictionary<String, InnerSender> addresses;

		#region Events
		public event EventHandler<DataEventArgs<ConnectionAddress>> Connecting;
		public event EventHandler<DataEventArgs<ConnectionAddress>> Connected;
		public event EventHandler<DataEventArgs<ConnectionAddress>> ConnectFailed;
		public event EventHandler<DataEventArgs<ConnectionAddress>> DisConnected;
		public event EventHandler<DataEventArgs<ConnectionAddress>> ConnectIniting;
		public event EventHandler<DataEventArgs<ConnectionAddress>> ConnectInited;
		public event EventHandler<DataEventArgs<ConnectionAddress>> Login;
		public event EventHandler<DataEventArgs<String, Message>> MessageReceived;
		public event EventHandler<DataEventArgs<ConnectionAddress, Exception>> Exceptioned;
		public event EventHandler<DataEventArgs<String, String>> OtherAddressLogined;
		#endregion
		internal Sender()
		{
			#region
			// A snapshot taken at construction; Connect reads RuntimeValues.ConnectionAddresses
			// again instead of this dictionary.
			this.NeedConnectAddress = new Dictionary<String, ConnectionAddress>();
			foreach (KeyValuePair<String, ConnectionAddress> item in RuntimeValues.ConnectionAddresses)
			{
				if (item.Value.CanConnect)
				{
					this.NeedConnectAddress[item.Key] = item.Value;
				}
			}
			#endregion


			this.sends = new Dictionary<Int64, Int64>();
			this.netDelay = new NetworkStates();
			this.addresses = new Dictionary<string, InnerSender>();
			client = new Client();
			// AutoConnect is off, so sessions start only when Connect is called. Every handler
			// attached here is detached again in Dispose.
			client.AutoConnect = false;
			client.SetKeeyAlive(true, 5000, 5000);
			client.ConnectId = RuntimeValues.Configuration.ConnectionId;
			client.ConnectKey = RuntimeValues.Configuration.ConnectionKey;
			client.Connecting += Client_Connecting;
			client.Connected += Client_Connected;
			client.ConnectFailed += Client_ConnectFailed;
			client.DisConnected += Client_DisConnected;
			client.ConnectIniting += Client_ConnectIniting;
			client.ConnectInited += Client_ConnectInited;
			client.DataReceived += Client_DataReceived;
			client.Exceptioned += Client_Exceptioned;
		}

		private void Client_Exceptioned(object sender, DataEventArgs<string, Exception> e)
		{
			// If no session matches, the event still fires, with a null address.
			InnerSender ins = this.GetSenderBySessionId(e.Data1);
			if (this.Exceptioned != null)
			{
				this.Exceptioned(sender, new DataEventArgs<ConnectionAddress, Exception>(ins == null ? null : ins.Address, e.Data2));
			}
		}
		/// <summary>
		/// 释放
		/// </summary>
		public void Dispose()
		{
			// Only detaches the handlers; the client is not closed, so call Close as well to end
			// the sessions.
			client.Connecting -= Client_Connecting;
			client.Connected -= Client_Connected;
			client.ConnectFailed -= Client_ConnectFailed;
			client.DisConnected -= Client_DisConnected;
			this.client.ConnectIniting -= Client_ConnectIniting;
			this.client.ConnectInited -= Client_ConnectInited;
			client.DataReceived -= Client_DataReceived;
			this.client.Exceptioned -= Client_Exceptioned;

		}
		/// <summary>
		/// 建立连接
		/// </summary>
		public void Connect()
		{
			foreach (KeyValuePair<String, ConnectionAddress> pair in RuntimeValues.ConnectionAddresses)
			{
				// Once the client is closed, no further addresses are connected.
				if (pair.Value.CanConnect && !client.Closed)
				{
					// The address is passed as state so BeforeConnect can pair it with the session
					// id the client assigns.
					client.Connect(pair.Value.IPAddress, pair.Value.Port, null, BeforeConnect, pair.Value);
				}
			}
		}

		private void BeforeConnect(object sender, DataEventArgs<String, Object> e)
		{
			// The connection events look up this entry by session id, so until it exists they
			// report a null address and skip status updates. The delay entry is also reset to "not
			// connected".
			ConnectionAddress address = e.Data2 as ConnectionAddress;			
			lock (this.addresses)
			{
				this.addresses[address.Id] = new InnerSender() { Address = address, Sender = this, SessionId = e.Data1 };
				lock (netDelay)
					netDelay[address.Name] = new NetworkDelay() { Desc = "未连接" };
			}
		}
		private void BeforeReConnect(object sender, DataEventArgs<String, Object> e)
		{
			ConnectionAddress address = e.Data2 as ConnectionAddress;
			lock (this.addresses)
			{
				AsyncCallback callback = null;
				this.addresses[address.Id] = new InnerSender() { Address = address, Sender = this, SessionId = e.Data1 };
				InnerSender ins = this.GetSenderBySessionId(e.Data1);
				if (ins != null)
				{
					Message message = CheckTicket.CreateRequest();
					ins.Send(message, callback ?? (callback = (ia) =>
					{
						lock (netDelay)
							netDelay[ins.Address.Name].Desc = "登录中...";
					}), this);
				}
			}
		}

		#region Event
		void Client_DisConnected(object sender, DataEventArgs<String> e)
		{
			// After Close no DisConnected event is raised.
			if (client == null|| client.Closed)
			{
				return;
			}	
			InnerSender sender2 = this.GetSenderBySessionId(e.Data);
			if (sender2 != null)
			{
				lock (netDelay)
					this.netDelay[sender2.Address.Name] = new NetworkDelay() { Desc = "已断开" };
			}
			if (this.DisConnected != null)
			{
				this.DisConnected(this, new DataEventArgs<ConnectionAddress>(sender2 == null ? null : sender2.Address));
			}
		}
		void Client_ConnectInited(object sender, DataEventArgs<String, Byte[]> e)
		{
			InnerSender ins = this.GetSenderBySessionId(e.Data1);
			if (ins != null)
			{
				lock (netDelay)
					netDelay[ins.Address.Name].Desc = "连接初始化完毕.";
			}
			if (this.ConnectInited != null)
			{
				this.ConnectInited(this, new DataEventArgs<ConnectionAddress>(ins == null ? null : ins.Address));
			}
			if (ins != null)
			{
				// Starts the login. The send callback only marks the status "logging in"; Login
				// itself is raised from Client_DataReceived when the type "4" reply arrives.
				Message message = CheckTicket.CreateRequest();
				ins.Send(message, ia => {
					lock (netDelay)
						netDelay[ins.Address.Name].Desc = "登录中...";
				}, this);
			}
		}
		void Client_ConnectIniting(object sender, DataEventArgs<String> e)
		{
			InnerSender ins = this.GetSenderBySessionId(e.Data);
			if (ins != null)
			{
				lock (netDelay)
					netDelay[ins.Address.Name].Desc = "初始化连接...";
			}
			if (this.ConnectIniting != null)
			{
				this.ConnectIniting(sender, new DataEventArgs<ConnectionAddress>(ins == null ? null : ins.Address));
			}
		}
		void Client_Connected(object sender, DataEventArgs<String> e)
		{
			InnerSender ins = this.GetSenderBySessionId(e.Data);
			if (ins != null)
			{
				lock (netDelay)
					netDelay[ins.Address.Name].Desc = "已连接.";
			}
			if (this.Connected != null)
			{
				this.Connected(sender, new DataEventArgs<ConnectionAddress>(ins == null ? null : ins.Address));
			}
		}
		void Client_ConnectFailed(Object sender, DataEventArgs<String> e)
		{
			// Unlike the other handlers, no status is written, so the entry keeps the text set
			// when connecting.
			InnerSender ins = this.GetSenderBySessionId(e.Data);
			if (this.ConnectFailed != null)
			{
				this.ConnectFailed(sender, new DataEventArgs<ConnectionAddress>(ins == null ? null : ins.Address));
			}
		}
		void Client_Connecting(Object sender, DataEventArgs<String> e)
		{
			InnerSender ins = this.GetSenderBySessionId(e.Data);
			if (ins != null)
			{
				lock (netDelay)
					netDelay[ins.Address.Name] = new NetworkDelay() { Desc = "连接中..." };
			}
			if (this.Connecting != null)
			{
				this.Connecting(sender, new DataEventArgs<ConnectionAddress>(ins == null ? null : ins.Address));
			}
		}
		#endregion

		private InnerSender GetSenderBySessionId(String sessionId)
		{
			// A linear scan returning the first match or null. sessionId must not be null because
			// Equals is called on it.
			lock (this.addresses)
			{
				foreach (var value in addresses.Values)
				{
					if (sessionId.Equals(value.SessionId))
					{
						return value;
					}
				}
			}
			return null;
		}
		internal InnerSender GetSenderByServiceId(String id)
		{
			InnerSender sender;
			// Returns null when no address has this Id.
			lock (this.addresses)
				this.addresses.TryGetValue(id, out sender);
			return sender;
		}
		/// <summary>
		/// 获取发送时间
		/// </summary>
		public Int64 GetMessageSendTimeTicks(Message message)
		{
			// For replies matched to a logged request, Client_DataReceived writes the request's
			// send ticks under this key.
			return message.Header.GetLong(KEY_MESSAGESENDTIME);
		}
		/// <summary>
		/// 数据事件
		/// </summary>
		void Client_DataReceived(Object sender, DataEventArgs<String, Message> e)
		{
			try
			{
				Message message = e.Data2;
				message.ParseBody();
				bool fireEvent = true;
				// Only replies (non-requests) are matched against sends, used for delay or login,
				// and possibly kept from MessageReceived.
				if (!Packet.IsRequest(message))
				{
					try
					{
						Int64 remoteTicks = message.Header.GetLong("34");
						Int64 sendTick = 0;
						lock (sends)
						{
							if (sends.TryGetValue(remoteTicks, out sendTick))
							{
								sends.Remove(remoteTicks);
							}
						}
						InnerSender ins = this.GetSenderBySessionId(e.Data1);
						// sendTick stays 0 when no logged request matched, so no delay is
						// computed.
						if (sendTick != 0)
						{
							//把发送时间写回到Header
							message.Header.SetLong(KEY_MESSAGESENDTIME, sendTick);

							//保存心跳返回数据，并且计算延时
							Int64 tclient1 = sendTick;
							Int64 tclient2 = DateTime.Now.Ticks;
							Int64 tserver1 = message.Header.GetDate("122").Ticks;
							Int64 tserver2 = message.Header.GetDate("52").Ticks;
							// The split depends on the clocks. If send=1000, header "122"=1300,
							// header "52"=1350 and now=1600, then upSpan=300 and downSpan=250, so
							// each side gets 275. If upSpan=-50 and downSpan=400, up=0 and
							// down=350.
							Int64 upSpan = tserver1 - tclient1;
							Int64 downSpan = tclient2 - tserver2;
							Int64 up;
							Int64 down;
							if (upSpan < 0 || upSpan == 1)
							{
								up = 0;
								down = upSpan + downSpan;
							}
							else if (downSpan < 0 || downSpan == 1)
							{
								up = upSpan + downSpan;
								down = 0;
							}
							else if (upSpan > 0 || downSpan > 0)
							{
								up = (upSpan + downSpan) / 2;
								down = upSpan + downSpan - up;
							}
							else
							{
								// Reached only when both spans are exactly 0.
								up = down = 0;
							}
							if (ins != null)
							{
								lock (netDelay)
								{
									NetworkDelay delay = netDelay[ins.Address.Name];
									delay.Desc = null;
									delay.UpDelay = up;
									delay.DownDelay = down;
								}
							}
						}
						// Types "2", "3", "4" and "5" are handled here and kept from
						// MessageReceived; other types pass through.
						switch (message.Header.GetString("35"))
						{
							case "4":
								{
									fireEvent = false;
									String state = message.Header.GetString(Packet.RESPONSE_CODE);
									// A success code marks the address logged in: the status text
									// is cleared and Login is raised.
									if (state.Equals("0") && ins != null)
									{
										lock (netDelay)
										{
											netDelay[ins.Address.Name].Desc = null;
										}
										if (this.Login != null)
										{
											this.Login(this, new DataEventArgs<ConnectionAddress>(ins.Address));
										}
									}
								}
								break;
							case "3":
								{
									fireEvent = false;
								}
								break;
							case "2":
								{
									fireEvent = false;
								}
								break;
							case "5":
								{
									fireEvent = false;
								}
								break;
							default:
								break;
						}

					}
					catch (Exception)
					{

					}
				}
				// Requests and unsuppressed replies go on. Any exception in the inner block is
				// swallowed with fireEvent still set, so the message is still passed on. Type "8"
				// is only checked when MessageReceived has a subscriber.
				if (fireEvent && this.MessageReceived != null)
				{
					if (message.Header.GetString("35").Equals("8"))
					{
						// 在这里：告诉用户已经在别处登陆：其他电脑或终端

						this.IsOtherAddressLogined = true;

						if (this.OtherAddressLogined != null)
						{
							// Raised instead of MessageReceived, with fixed arguments, meaning the
							// account was logged in elsewhere.
							this.OtherAddressLogined(this, new DataEventArgs<String, String>("%%", "当前登入账号被踢出"));
						}
					}
					else
					{
						MessageReceived(this, e);
					}
				}
			}
			catch (Exception)
			{
			}
		}
		#region Senders
		#region Send
		public Int64 Send(String sessionId, Message message, AsyncCallback callback, object @object)
		{
			// A return value of 0 means no socket exists for the session or nothing was sent.
			Int64 count = 0;
			SocketStandard socket = this.client[sessionId];
			if (socket != null)
			{
				count = socket.Send(message, callback, @object);
				// Only requests with a nonzero result are logged; that result is the key a reply
				// must echo under header "34".
				if (Packet.IsRequest(message) && count != 0)
				{
					lock (this.sends)
					{
						this.sends[count] = DateTime.Now.Ticks;
					}
				}
			}
			return count;
		}
		public Int64 Send(ServiceMode service, Message message, AsyncCallback callback, object @object)
		{
			String serviceId;
			// Values from 0 to 10 become decimal strings (3 gives "3"), and others become one
			// character (65 gives "A"). The result must equal an address Id for anything to be
			// sent.
			if ((Int32)service > 10 || (Int32)service < 0)
			{
				serviceId = ((Char)(Int32)service).ToString();
			}
			else
			{
				serviceId = ((Int32)service).ToString();
			}
			InnerSender sender = this.GetSenderByServiceId(serviceId);
			if (sender != null)
			{
				return sender.Send(message, callback, @object);
			}
			return 0;
		}
		public Int64 Send(Message message, AsyncCallback callback, object @object)
		{
			// No service is named, so there is no session to send on; like an unknown service in
			// Send(ServiceMode, ...), nothing is sent.
			return 0;
		}
		/// <summary>
		/// 获取发送者
		/// </summary>
		public JALRITIA.DORVITEC.Manage.Data.Sender GetSender(String id)
		{
			// Returns early because a Dictionary rejects a null key.
			if (id == null)
			{
				return null;
			}
			InnerSender sender;
	        this.addresses.TryGetValue(id, out sender);
			return sender;
		}
		/// <summary>
		/// 关闭
		/// </summary>
		public void Close()
		{
			// Sets the state that stops Connect and silences Client_DisConnected; the event
			// handlers stay attached until Dispose.
			this.client.Close();
		}
		#endregion
		#endregion
	}
}
