/*
 * Opens the client's deposit and withdrawal window for a signed bank, and keeps at most one such
 * window tracked in the static FormBank slot. Show checks the parameters, brings forward a live
 * window if there is one, and otherwise switches on BankType. NSFUND, OLDICBC and ABC build a bank
 * control and share the final FundMangement path. CITIC, NEWICBC, ABCYst, JSCB, PAB, CIB and CZB
 * first open a ModifyPass dialog when no second-level password is given, or a VerifyPassWord
 * dialog when one is, and that dialog's FormClosed handler opens the FundMangement window once
 * ModifyFlag or VerfyFlag is set. Every window is shown modelessly with the caller's
 * WindowAttributes, so Show returns before any dialog finishes.
 */
using JALRITIA.Utils;
using BankData;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BankFund
{
	/// <summary>
	/// 客户端出入金操作的启动类
	/// </summary>
	public static class ClientShow
	{
		/// <summary>
		/// 签约银行的类型
		/// </summary>
		public enum BankClassEnum
		{
			/// <summary>
			/// 基金公司自己的独立帐户
			/// </summary>
			NSFUND = 0,
			/// <summary>
			/// 工银旧版天易通
			/// </summary>
			OLDICBC = 1,
			/// <summary>
			/// 工银新版天易通
			/// </summary>
			NEWICBC = 2,
			/// <summary>
			/// 农行转账易平台
			/// </summary>
			ABC = 3,
			/// <summary>
			/// 中信银行
			/// </summary>
			CITIC = 4,
			/// <summary>
			/// 农信银Ⅱ代
			/// </summary>
			ABCYst = 6,
			/// <summary>
			/// 江苏银行
			/// </summary>
			JSCB = 7,
			/// <summary>
			/// 平安银行
			/// </summary>
			PAB = 9,
			/// <summary>
			/// 兴业银行
			/// </summary>
			CIB = 10,
			/// <summary>
			/// 浙商银行
			/// </summary>
			CZB = 11
		}
		/// <summary>
		/// 出入金银行对象
		/// </summary>
		private static BaseForm FormBank;
		private static VerifyPassWord passForm;
		/// <summary>
		/// 签约自动启动出入金窗口
		/// </summary>
		/// <param name="client"></param>
		/// <param name="param"></param>
		/// <returns>返回值表示是否启动成功</returns>
		public static bool Show(Client client, OperateParam param)
		{
			// Passes a null owner down the chain, so every window in the flow opens without an
			// owner unless a dialog supplies one later.
			return Show(null, client, param);
		}

		/// <summary>
		/// 签约自动启动出入金窗口，并指定窗体的Owner
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="client"></param>
		/// <param name="param"></param>
		/// <returns>返回值表示是否启动成功</returns>
		public static bool Show(IWin32Window owner, Client client, OperateParam param)
		{
			// Null attributes skip every Icon, StartPosition, Size and Location assignment below,
			// so each form keeps its own defaults.
			return Show(owner, client, param, null);
		}

		/// <summary>
		/// 签约自动启动出入金窗口，并指定窗体的Owner及其它附加属性
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="client"></param>
		/// <param name="param"></param>
		/// <param name="attributes"></param>
		/// <returns>返回值表示是否启动成功</returns>
		public static bool Show(IWin32Window owner, Client client, OperateParam param, WindowAttributes attributes)
		{
			// Rejects a null client or param, or an empty MarketId or OperatorId, before FormBank
			// is looked at, so a bad call never brings an existing window forward. False means
			// nothing was shown. True means only that a window was opened or brought forward, not
			// that a password step or a transfer succeeded.
			if (client == null || param == null || string.IsNullOrEmpty(param.MarketId) || string.IsNullOrEmpty(param.OperatorId))
			{
				return false;
			}

			// FormBank holds the one window this class currently tracks. Every branch below stores
			// its new form here and clears it in FormClosed. A live window wins over the new
			// request whatever its bank type, so a call with a different BankType while a window
			// is open just brings the old window forward.
			if (FormBank != null && !FormBank.IsDisposed)
			{
				// A visible window only needs focus. A hidden but undisposed window is shown
				// again, under the new owner if one was passed.
				if (FormBank.Visible)
				{
					FormBank.Activate();
				}
				else
				{
					if (owner != null)
					{
						FormBank.Show(owner);
					}
					else
					{
						FormBank.Show();
					}
				}

				return true;
			}

			// Set only by the ABC, NSFUND and OLDICBC cases. The password-guarded cases return
			// from inside the switch and never reach the shared code after it.
			BaseControl bankCtrl = null;

			// A BankType value with no case here, such as an integer 5 or 8 cast to the enum,
			// leaves bankCtrl null, and Show then returns false.
			switch (param.BankType)
			{
				case BankClassEnum.ABC://农行转账易平台
					// ABC needs the client name and both merchant fields, while ClientId is passed
					// on unchecked. For example, a param with MerchantId set but MerchantName
					// empty returns false and opens nothing.
					if (string.IsNullOrEmpty(param.ClientName) || string.IsNullOrEmpty(param.MerchantId) || string.IsNullOrEmpty(param.MerchantName))
					{
						return false;
					}
					bankCtrl = new ABC(param.MerchantId, param.MerchantName, param.ClientId, param.ClientName);
					break;
				case BankClassEnum.NSFUND://农信独立账户
					// NSFUND and OLDICBC need nothing beyond the checks at the top, and their
					// controls take no arguments from param.
					bankCtrl = new NSFund();
					break;
				case BankClassEnum.OLDICBC://工行旧版天易通
					bankCtrl = new OldICBC();
					break;
				// CITIC chooses its flow from PassWord. Null or empty means no second-level
				// password exists yet, so the user sets one in ModifyPass; otherwise
				// VerifyPassWord checks the supplied one. In both flows the fund window opens only
				// from the dialog's FormClosed handler.
				case BankClassEnum.CITIC:
					//中信独立帐户
					if (string.IsNullOrEmpty(param.PassWord))
					{
						//二级密码未设置的流程
						ModifyPass bankMode = new ModifyPass(client, param.MarketId, param.PassWord, param.IsClearing, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);

						// ModifyPass takes PassWord before IsClearing, the reverse of
						// VerifyPassWord's argument order further down. The bank type goes in as
						// the enum's number written as text; CITIC becomes "4", and the close
						// handler compares against that text. Size and Location are nullable, so
						// only supplied values replace the form's own.
						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						// Stored before Show, so a second call to Show while the dialog is open
						// brings this dialog forward instead of opening another.
						FormBank = bankMode;

						// Runs once when the dialog closes. The lambda captures client, param,
						// attributes and bankMode, so the follow-up window gets the same
						// attributes as the dialog.
						bankMode.FormClosed += (s, e) =>
						{
							// Cleared first, so that when no password was saved the slot is
							// already empty and the next Show starts a fresh flow.
							FormBank = null;

							// A ModifyFlag of false ends the flow here, and no fund window opens.
							if (!bankMode.ModifyFlag)
							{
								return;
							}

							// Dispatches on the type text held by the dialog, compared with each
							// enum member's number: "4" builds a CITIC control, "2" a NewICBC
							// control and "3" an ABC control, and any other text opens nothing.
							// This handler reads the client id and operator id from the dialog's
							// own properties.
							if (bankMode.BankType.Equals(((int)BankClassEnum.CITIC).ToString()))
							{
								FundMangement testCITIC = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new CITIC(bankMode.ClientID), bankMode.OperatortId);

								// Assigned before Show, so the fund window is what a later call
								// brings forward, and its own FormClosed frees the slot again.
								FormBank = testCITIC;
								if (attributes != null)
								{
									testCITIC.Icon = attributes.Icon;
									testCITIC.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										testCITIC.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										testCITIC.Location = attributes.Location.Value;
									}
								}
								testCITIC.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								// The fund window is given the dialog's Owner when the dialog has
								// one, because the dialog itself is closing.
								if (bankMode.Owner != null)
								{
									testCITIC.Show(bankMode.Owner);
								}
								else
								{
									testCITIC.Show();
								}
								// Each return keeps the three bank checks exclusive, so at most
								// one fund window opens per close.
								return;
							}

							if (bankMode.BankType.Equals(((int)BankClassEnum.NEWICBC).ToString()))
							{
								// The NewICBC control is built without a client id, unlike the
								// CITIC and ABC controls.
								FundMangement testICBC = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new NewICBC(), bankMode.OperatortId);

								FormBank = testICBC;
								if (attributes != null)
								{
									testICBC.Icon = attributes.Icon;
									testICBC.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										testICBC.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										testICBC.Location = attributes.Location.Value;
									}
								}
								testICBC.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									testICBC.Show(bankMode.Owner);
								}
								else
								{
									testICBC.Show();
								}
								return;
							}

							if (bankMode.BankType.Equals(((int)BankClassEnum.ABC).ToString()))
							{
								// The ABC control here takes its merchant and client fields from
								// the dialog, not from param.
								FundMangement testABC = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new ABC(bankMode.MerchantID, bankMode.MerchantName, bankMode.ClientID, bankMode.ClientName), bankMode.OperatortId);
								if (attributes != null)
								{
									testABC.Icon = attributes.Icon;
									testABC.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										testABC.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										testABC.Location = attributes.Location.Value;
									}
								}
								// In this branch FormBank is set after the attributes are applied;
								// no code reads it in between, so the order changes nothing.
								FormBank = testABC;
								testABC.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									testABC.Show(bankMode.Owner);
								}
								else
								{
									testABC.Show();
								}
							}
						};
						// A modeless Show returns at once, so this case reports true as soon as
						// the dialog is on screen.
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}

					}
					else
					{
						//二级我密码验证流程
						VerifyPassWord bankMode = new VerifyPassWord(client, param.MarketId, param.IsClearing, param.PassWord, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);
						// Same attribute copying as the ModifyPass dialog above; a
						// WindowAttributes with nothing set still sets StartPosition to Manual,
						// the enum's zero value.
						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						// This handler does not clear FormBank. Once the dialog has closed, the
						// IsDisposed check at the top of Show treats it as gone, because WinForms
						// disposes a modeless form when it closes.
						FormBank = bankMode;

						bankMode.FormClosed += (s, e) =>
						{

							//是否验证成功了
							if (!bankMode.VerfyFlag)
							{
								// A VerfyFlag of false stops here, and no fund window opens.
								return;
							}

							if (bankMode.BankType.Equals(((int)BankClassEnum.CITIC).ToString()))
							{
								// On this verify path the CITIC control and the fund window take
								// the client id and operator id from param, while the ABC branch
								// further down still reads them from the dialog.
								FundMangement testCITIC = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new CITIC(param.ClientId), param.OperatorId);

								FormBank = testCITIC;
								if (attributes != null)
								{
									testCITIC.Icon = attributes.Icon;
									testCITIC.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										testCITIC.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										testCITIC.Location = attributes.Location.Value;
									}
								}
								// The follow-up window clears the slot when it closes, so the next
								// Show opens a new flow.
								testCITIC.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									testCITIC.Show(bankMode.Owner);
								}
								else
								{
									testCITIC.Show();
								}
								return;
							}

							//工行
							if (bankMode.BankType.Equals(((int)BankClassEnum.NEWICBC).ToString()))
							{

								// NewICBC again takes no client id, and the operator id comes from
								// param.
								FundMangement testICBC = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new NewICBC(), param.OperatorId);

								FormBank = testICBC;
								if (attributes != null)
								{
									testICBC.Icon = attributes.Icon;
									testICBC.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										testICBC.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										testICBC.Location = attributes.Location.Value;
									}
								}
								testICBC.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									testICBC.Show(bankMode.Owner);
								}
								else
								{
									testICBC.Show();
								}
								return;
							}

							//农行
							if (bankMode.BankType.Equals(((int)BankClassEnum.ABC).ToString()))
							{
								// The ABC branch reads merchant, client and operator fields from
								// the dialog even on this verify path.
								FundMangement testABC = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new ABC(bankMode.MerchantID, bankMode.MerchantName, bankMode.ClientID, bankMode.ClientName), bankMode.OperatortId);
								if (attributes != null)
								{
									testABC.Icon = attributes.Icon;
									testABC.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										testABC.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										testABC.Location = attributes.Location.Value;
									}
								}
								// Registered only after attributes are applied, the same as in the
								// ModifyPass handler's ABC branch.
								FormBank = testABC;
								testABC.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									testABC.Show(bankMode.Owner);
								}
								else
								{
									testABC.Show();
								}
							}
						};
						// The dialog is parented to the caller's owner if one was given. That
						// owner is also handed to the constructor, and the fund window later takes
						// the dialog's Owner.
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}
					}

					// True only means the dialog is showing; success or failure of the password
					// step is known only in the handler.
					return true;

				// Same two flows as CITIC. The dialog receives "2" as its bank type text, which is
				// the value the NEWICBC comparison below checks for.
				case BankClassEnum.NEWICBC:
					//工银新版天易通
					if (string.IsNullOrEmpty(param.PassWord))
					{
						//二级密码未设置的流程
						ModifyPass bankMode = new ModifyPass(client, param.MarketId, param.PassWord, param.IsClearing, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);

						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						FormBank = bankMode;

						// Clears the slot before checking ModifyFlag, for the same reason as in
						// the CITIC case.
						bankMode.FormClosed += (s, e) =>
						{
							FormBank = null;
							if (!bankMode.ModifyFlag)
							{
								return;
							}

							if (bankMode.BankType.Equals(((int)BankClassEnum.CITIC).ToString()))
							{
								// In this handler the CITIC control takes its client id from param
								// but the operator id from the dialog, a mix that differs from the
								// CITIC case's own ModifyPass handler.
								FundMangement testCITIC = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new CITIC(param.ClientId), bankMode.OperatortId);

								FormBank = testCITIC;
								if (attributes != null)
								{
									testCITIC.Icon = attributes.Icon;
									testCITIC.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										testCITIC.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										testCITIC.Location = attributes.Location.Value;
									}
								}
								testCITIC.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									testCITIC.Show(bankMode.Owner);
								}
								else
								{
									testCITIC.Show();
								}
								return;
							}

							//工行
							if (bankMode.BankType.Equals(((int)BankClassEnum.NEWICBC).ToString()))
							{
								// The client id plays no part here; the operator id comes from the
								// dialog.
								FundMangement testICBC = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new NewICBC(), bankMode.OperatortId);

								FormBank = testICBC;
								if (attributes != null)
								{
									testICBC.Icon = attributes.Icon;
									testICBC.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										testICBC.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										testICBC.Location = attributes.Location.Value;
									}
								}
								testICBC.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									testICBC.Show(bankMode.Owner);
								}
								else
								{
									testICBC.Show();
								}
								return;
							}

							//农行
							if (bankMode.BankType.Equals(((int)BankClassEnum.ABC).ToString()))
							{
								// The ABC fields come from the dialog, as in every other ABC
								// branch inside a handler.
								FundMangement testABC = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new ABC(bankMode.MerchantID, bankMode.MerchantName, bankMode.ClientID, bankMode.ClientName), bankMode.OperatortId);
								if (attributes != null)
								{
									testABC.Icon = attributes.Icon;
									testABC.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										testABC.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										testABC.Location = attributes.Location.Value;
									}
								}
								FormBank = testABC;
								testABC.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									testABC.Show(bankMode.Owner);
								}
								else
								{
									testABC.Show();
								}
							}
						};
						// Returns to the caller at once; the fund window appears, if ever, only
						// after this dialog closes with ModifyFlag set.
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}

					}
					else
					{
						//二级我密码验证流程
						VerifyPassWord bankMode = new VerifyPassWord(client, param.MarketId, param.IsClearing, param.PassWord, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);
						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						FormBank = bankMode;

						// As with CITIC's verify path, FormBank is left pointing at the closed
						// dialog and relies on IsDisposed.
						bankMode.FormClosed += (s, e) =>
						{

							//是否验证成功了
							if (!bankMode.VerfyFlag)
							{
								return;
							}

							if (bankMode.BankType.Equals(((int)BankClassEnum.CITIC).ToString()))
							{
								// Client id and operator id come from param on this path.
								FundMangement testCITIC = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new CITIC(param.ClientId), param.OperatorId);

								FormBank = testCITIC;
								if (attributes != null)
								{
									testCITIC.Icon = attributes.Icon;
									testCITIC.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										testCITIC.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										testCITIC.Location = attributes.Location.Value;
									}
								}
								testCITIC.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									testCITIC.Show(bankMode.Owner);
								}
								else
								{
									testCITIC.Show();
								}
								return;
							}

							//工行
							if (bankMode.BankType.Equals(((int)BankClassEnum.NEWICBC).ToString()))
							{

								// Uses param.OperatorId, matching the CITIC branch of the same
								// handler.
								FundMangement testICBC = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new NewICBC(), param.OperatorId);

								FormBank = testICBC;
								if (attributes != null)
								{
									testICBC.Icon = attributes.Icon;
									testICBC.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										testICBC.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										testICBC.Location = attributes.Location.Value;
									}
								}
								testICBC.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									testICBC.Show(bankMode.Owner);
								}
								else
								{
									testICBC.Show();
								}
								return;
							}

							//农行
							if (bankMode.BankType.Equals(((int)BankClassEnum.ABC).ToString()))
							{
								// Merchant and client data again come from the dialog's
								// properties.
								FundMangement testABC = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new ABC(bankMode.MerchantID, bankMode.MerchantName, bankMode.ClientID, bankMode.ClientName), bankMode.OperatortId);
								if (attributes != null)
								{
									testABC.Icon = attributes.Icon;
									testABC.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										testABC.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										testABC.Location = attributes.Location.Value;
									}
								}
								FormBank = testABC;
								testABC.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									testABC.Show(bankMode.Owner);
								}
								else
								{
									testABC.Show();
								}
							}
						};
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}
					}
					// Reports true once the dialog is shown.
					return true;
				// A flow for a single bank. The handler compares the dialog's type text with
				// param.BankType's own number ("6" here) and can only build an ABCYst control, so
				// the dispatch on three banks seen above is absent.
				case BankClassEnum.ABCYst://农信银Ⅱ代
					if (string.IsNullOrEmpty(param.PassWord))
					{
						//二级密码未设置的流程
						ModifyPass bankMode = new ModifyPass(client, param.MarketId, param.PassWord, param.IsClearing, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);

						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						FormBank = bankMode;

						bankMode.FormClosed += (s, e) =>
						{
							// Freed before the flag check, so a dialog closed without saving
							// leaves no stale window in the slot.
							FormBank = null;
							if (!bankMode.ModifyFlag)
							{
								return;
							}

							//农商
							if (bankMode.BankType.Equals(((int)param.BankType).ToString()))
							{

								// The ModifyPass path reads the client id and operator id from the
								// dialog.
								FundMangement Test = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new ABCYst(bankMode.ClientID), bankMode.OperatortId);

								FormBank = Test;
								if (attributes != null)
								{
									Test.Icon = attributes.Icon;
									Test.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										Test.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										Test.Location = attributes.Location.Value;
									}
								}
								// The fund window frees the slot when it closes.
								Test.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									Test.Show(bankMode.Owner);
								}
								else
								{
									Test.Show();
								}
							}
						};
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}

					}
					else
					{
						//二级我密码验证流程
						VerifyPassWord bankMode = new VerifyPassWord(client, param.MarketId, param.IsClearing, param.PassWord, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);
						// The verify dialog gets the same attributes as any other window in this
						// flow.
						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						FormBank = bankMode;

						bankMode.FormClosed += (s, e) =>
						{

							//是否验证成功了
							if (!bankMode.VerfyFlag)
							{
								// A failed or cancelled verification ends the flow without a fund
								// window.
								return;
							}

							//农商
							if (bankMode.BankType.Equals(((int)param.BankType).ToString()))
							{

								// The verify path takes the client id and operator id from param.
								FundMangement Test = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new ABCYst(param.ClientId), param.OperatorId);

								FormBank = Test;
								if (attributes != null)
								{
									Test.Icon = attributes.Icon;
									Test.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										Test.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										Test.Location = attributes.Location.Value;
									}
								}
								Test.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									Test.Show(bankMode.Owner);
								}
								else
								{
									Test.Show();
								}
							}
						};
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}
					}
					// True once the dialog is visible.
					return true;
				// Same flow as ABCYst, with type text "7" and a JSCB control.
				case BankClassEnum.JSCB://江苏银行
					if (string.IsNullOrEmpty(param.PassWord))
					{
						//二级密码未设置的流程
						ModifyPass bankMode = new ModifyPass(client, param.MarketId, param.PassWord, param.IsClearing, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);

						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						FormBank = bankMode;

						bankMode.FormClosed += (s, e) =>
						{
							FormBank = null;
							// No fund window unless ModifyFlag is set.
							if (!bankMode.ModifyFlag)
							{
								return;
							}

							//江苏银行
							if (bankMode.BankType.Equals(((int)param.BankType).ToString()))
							{

								// The client id and operator id come from the dialog on this path.
								FundMangement Test = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new JSCB(bankMode.ClientID), bankMode.OperatortId);

								FormBank = Test;
								if (attributes != null)
								{
									Test.Icon = attributes.Icon;
									Test.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										Test.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										Test.Location = attributes.Location.Value;
									}
								}
								Test.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									Test.Show(bankMode.Owner);
								}
								else
								{
									Test.Show();
								}
							}
						};
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}

					}
					else
					{
						//二级我密码验证流程
						VerifyPassWord bankMode = new VerifyPassWord(client, param.MarketId, param.IsClearing, param.PassWord, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);
						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						FormBank = bankMode;

						bankMode.FormClosed += (s, e) =>
						{

							//是否验证成功了
							if (!bankMode.VerfyFlag)
							{
								return;
							}

							//江苏银行
							if (bankMode.BankType.Equals(((int)param.BankType).ToString()))
							{

								// On the verify path the JSCB control gets param.ClientId and
								// param.OperatorId.
								FundMangement Test = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new JSCB(param.ClientId), param.OperatorId);

								FormBank = Test;
								if (attributes != null)
								{
									Test.Icon = attributes.Icon;
									Test.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										Test.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										Test.Location = attributes.Location.Value;
									}
								}
								Test.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									Test.Show(bankMode.Owner);
								}
								else
								{
									Test.Show();
								}
							}
						};
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}
					}
					// True once the dialog is open.
					return true;
				// Same flow as ABCYst, with type text "9" and a PAB control.
				case BankClassEnum.PAB://平安银行
					if (string.IsNullOrEmpty(param.PassWord))
					{
						//二级密码未设置的流程
						ModifyPass bankMode = new ModifyPass(client, param.MarketId, param.PassWord, param.IsClearing, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);

						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
							    bankMode.Location = attributes.Location.Value;
							}
						}
						FormBank = bankMode;

						bankMode.FormClosed += (s, e) =>
						{
							FormBank = null;
							// ModifyFlag gates the fund window, as in the other ModifyPass
							// handlers.
							if (!bankMode.ModifyFlag)
							{
								return;
							}

							//平安
							if (bankMode.BankType.Equals(((int)param.BankType).ToString()))
							{

								// Dialog-supplied client and operator ids are used here.
								FundMangement Test = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new PAB(bankMode.ClientID), bankMode.OperatortId);

								FormBank = Test;
								if (attributes != null)
								{
									Test.Icon = attributes.Icon;
									Test.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										Test.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										Test.Location = attributes.Location.Value;
									}
								}
								Test.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									Test.Show(bankMode.Owner);
								}
								else
								{
									Test.Show();
								}
							}
						};
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}

					}
					else
					{
						//二级我密码验证流程
						VerifyPassWord bankMode = new VerifyPassWord(client, param.MarketId, param.IsClearing, param.PassWord, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);
						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						FormBank = bankMode;

						bankMode.FormClosed += (s, e) =>
						{

							//是否验证成功了
							if (!bankMode.VerfyFlag)
							{
								return;
							}

							//平安
							if (bankMode.BankType.Equals(((int)param.BankType).ToString()))
							{

								// The verify path uses param's client and operator ids.
								FundMangement Test = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new PAB(param.ClientId), param.OperatorId);

								FormBank = Test;
								if (attributes != null)
								{
									Test.Icon = attributes.Icon;
									Test.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										Test.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										Test.Location = attributes.Location.Value;
									}
								}
								Test.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									Test.Show(bankMode.Owner);
								}
								else
								{
									Test.Show();
								}
							}
						};
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}
					}
					// Reports that the dialog was shown.
					return true;
				// Same flow as ABCYst, with type text "10" and a CIB control.
				case BankClassEnum.CIB://兴业银行
					if (string.IsNullOrEmpty(param.PassWord))
					{
						//二级密码未设置的流程
						ModifyPass bankMode = new ModifyPass(client, param.MarketId, param.PassWord, param.IsClearing, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);

						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						FormBank = bankMode;

						bankMode.FormClosed += (s, e) =>
						{
							FormBank = null;
							if (!bankMode.ModifyFlag)
							{
								return;
							}

							//兴业
							if (bankMode.BankType.Equals(((int)param.BankType).ToString()))
							{

								// Dialog-supplied ids on the ModifyPass path.
								FundMangement Test = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new CIB(bankMode.ClientID), bankMode.OperatortId);

								FormBank = Test;
								if (attributes != null)
								{
									Test.Icon = attributes.Icon;
									Test.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										Test.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										Test.Location = attributes.Location.Value;
									}
								}
								Test.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									Test.Show(bankMode.Owner);
								}
								else
								{
									Test.Show();
								}
							}
						};
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}

					}
					else
					{
						//二级我密码验证流程
						VerifyPassWord bankMode = new VerifyPassWord(client, param.MarketId, param.IsClearing, param.PassWord, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);
						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						FormBank = bankMode;

						bankMode.FormClosed += (s, e) =>
						{

							//是否验证成功了
							if (!bankMode.VerfyFlag)
							{
								return;
							}

							//兴业
							if (bankMode.BankType.Equals(((int)param.BankType).ToString()))
							{

								// Ids from param on the verify path.
								FundMangement Test = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new CIB(param.ClientId), param.OperatorId);

								FormBank = Test;
								if (attributes != null)
								{
									Test.Icon = attributes.Icon;
									Test.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										Test.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										Test.Location = attributes.Location.Value;
									}
								}
								Test.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									Test.Show(bankMode.Owner);
								}
								else
								{
									Test.Show();
								}
							}
						};
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}
					}
					// True once the dialog is on screen.
					return true;
				// Same flow as ABCYst, with type text "11" and a CZB control; CZB is the only
				// control here that also receives the whole param object.
				case BankClassEnum.CZB://浙商银行
					if (string.IsNullOrEmpty(param.PassWord))
					{
						//二级密码未设置的流程
						ModifyPass bankMode = new ModifyPass(client, param.MarketId, param.PassWord, param.IsClearing, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);

						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						FormBank = bankMode;

						bankMode.FormClosed += (s, e) =>
						{
							FormBank = null;
							if (!bankMode.ModifyFlag)
							{
								return;
							}

							//浙商
							if (bankMode.BankType.Equals(((int)param.BankType).ToString()))
							{

								// The param handed to CZB is the object captured when Show was
								// called, so any later changes the caller makes to it are seen by
								// the control.
								FundMangement Test = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new CZB(bankMode.ClientID, param), bankMode.OperatortId);

								FormBank = Test;
								if (attributes != null)
								{
									Test.Icon = attributes.Icon;
									Test.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										Test.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										Test.Location = attributes.Location.Value;
									}
								}
								Test.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									Test.Show(bankMode.Owner);
								}
								else
								{
									Test.Show();
								}
							}
						};
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}

					}
					else
					{
						//二级我密码验证流程
						VerifyPassWord bankMode = new VerifyPassWord(client, param.MarketId, param.IsClearing, param.PassWord, owner, param.OperatorId, ((int)param.BankType).ToString(), param.ClientId);
						if (attributes != null)
						{
							bankMode.Icon = attributes.Icon;
							bankMode.StartPosition = attributes.FormStartPosition;

							if (attributes.Size != null)
							{
								bankMode.Size = attributes.Size.Value;
							}
							if (attributes.Location != null)
							{
								bankMode.Location = attributes.Location.Value;
							}
						}
						FormBank = bankMode;

						bankMode.FormClosed += (s, e) =>
						{

							//是否验证成功了
							if (!bankMode.VerfyFlag)
							{
								return;
							}

							//浙商
							if (bankMode.BankType.Equals(((int)param.BankType).ToString()))
							{

								// On the verify path both the client id and the param object come
								// from the captured param.
								FundMangement Test = new FundMangement(client, bankMode.MarketId, bankMode.IsClearing, new CZB(param.ClientId, param), param.OperatorId);

								FormBank = Test;
								if (attributes != null)
								{
									Test.Icon = attributes.Icon;
									Test.StartPosition = attributes.FormStartPosition;

									if (attributes.Size != null)
									{
										Test.Size = attributes.Size.Value;
									}
									if (attributes.Location != null)
									{
										Test.Location = attributes.Location.Value;
									}
								}
								Test.FormClosed += (ss, ee) =>
								{
									FormBank = null;
								};

								if (bankMode.Owner != null)
								{
									Test.Show(bankMode.Owner);
								}
								else
								{
									Test.Show();
								}
							}
						};
						if (owner != null)
						{
							bankMode.Show(owner);
						}
						else
						{
							bankMode.Show();
						}
					}
					// True once the dialog is shown.
					return true;
			}


			// Reached only by ABC, NSFUND and OLDICBC, or by an unmatched BankType that leaves
			// bankCtrl null.
			if (bankCtrl == null)
			{
				return false;
			}

			// These banks skip the second-level password step, so the fund window opens at once
			// with the control built in the switch.
			FundMangement ui = new FundMangement(client, param.MarketId, param.IsClearing, bankCtrl, param.OperatorId);

			if (attributes != null)
			{
				ui.Icon = attributes.Icon;
				ui.StartPosition = attributes.FormStartPosition;

				if (attributes.Size != null)
				{
					ui.Size = attributes.Size.Value;
				}
				if (attributes.Location != null)
				{
					ui.Location = attributes.Location.Value;
				}
			}

			// Registered so that repeat calls bring this window forward; the FormClosed handler
			// frees the slot once it is gone.
			FormBank = ui;
			ui.FormClosed += (s, e) =>
			{
				FormBank = null;
			};

			if (owner != null)
			{
				ui.Show(owner);
			}
			else
			{
				ui.Show();
			}

			// True means the fund window was created and shown.
			return true;

		}

		/// <summary>
		/// 操作参数
		/// </summary>
		public class OperateParam
		{
			/// <summary>
			/// 签约银行类型
			/// </summary>
			public BankClassEnum BankType
			{
				// Picks the switch case in Show. A value without a case makes Show return false,
				// and for the password-guarded banks its number, as text, is passed to the dialog.
				get;
				set;
			}

			/// <summary>
			/// 签约市场
			/// </summary>
			public string MarketId
			{
				// Required: Show returns false when this is null or empty.
				get;
				set;
			}

			/// <summary>
			/// 签约结算/托管
			/// </summary>
			public bool IsClearing
			{
				// Passed unchanged to every dialog and fund window.
				get;
				set;
			}

			/// <summary>
			/// 银行特约商户号
			/// </summary>
			public string MerchantId
			{
				// Checked only when BankType is ABC at the start of Show. The ABC branches inside
				// the dialog handlers take merchant data from the dialog instead.
				get;
				set;
			}

			/// <summary>
			/// 银行特约商户名
			/// </summary>
			public string MerchantName
			{
				// Required together with MerchantId and ClientName for the direct ABC case.
				get;
				set;
			}

			/// <summary>
			/// 客户编码
			/// </summary>
			public string ClientId
			{
				// Not checked by Show. It goes to every dialog, and on the verify paths most bank
				// controls receive it straight from here.
				get;
				set;
			}

			/// <summary>
			/// 客户名称
			/// </summary>
			public string ClientName
			{
				// Required only by the direct ABC case.
				get;
				set;
			}

			/// <summary>
			/// 二级密码
			/// </summary>
			public string PassWord
			{
				// Null or empty sends a password-guarded bank to ModifyPass; any other value goes
				// to VerifyPassWord to be checked.
				get;
				set;
			}

			/// <summary>
			/// 操作员编码
			/// </summary>
			public string OperatorId
			{
				// Required: Show returns false when this is null or empty. The verify paths also
				// pass it straight to the fund window.
				get;
				set;
			}

			/// <summary>
			/// 签约手机号  （农行需传入手机号）
			/// </summary>
			public string ContractMobile
			{
				// Not read by Show; it reaches a bank control only through the param object passed
				// to CZB.
				get;
				set;
			}
			/// <summary>
			/// 机构类型
			/// </summary>
			public string MemberType
			{
				// Like ContractMobile, it is not read in Show and travels only inside the param
				// passed to CZB.
				get;
				set;
			}
		}

		/// <summary>
		/// 窗体的附加属性
		/// </summary>
		public class WindowAttributes
		{
			/// <summary>
			/// Copied onto every window whenever attributes is non-null, even when left null.
			/// </summary>
			public Icon Icon
			{
				get;
				set;
			}

			/// <summary>
			/// Defaults to Manual, the enum's zero value, so callers who want centring must set it;
			/// with Manual, Location decides where the form first appears.
			/// </summary>
			public FormStartPosition FormStartPosition
			{
				get;
				set;
			}

			/// <summary>
			/// Null keeps each form's own size; a value resizes the dialog and the fund window
			/// alike.
			/// </summary>
			public Size? Size
			{
				get;
				set;
			}

			/// <summary>
			/// Null keeps the form's default position; WinForms uses Location at first show only
			/// when the start position is Manual.
			/// </summary>
			public Point? Location
			{
				get;
				set;
			}
		}
	}
}
