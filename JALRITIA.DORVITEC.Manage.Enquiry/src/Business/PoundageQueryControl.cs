/*
 * Builds a two-tab control that sends paged detail and summary queries through a Sender. It
 * receives replies through DataResponse handlers that are subscribed on Datas while the control is
 * active, and uses them to fill two grids and their paging bars. Each search button copies the
 * filter controls into a condition object, and paging and export reuse that stored condition
 * rather than the controls. Screen queries carry a null flag and export queries carry "1": success
 * handlers send the first kind to the grids and the second to an ExportWrapper that writes Excel.
 * The constructor removes the detail tab, yet its wiring stays in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using static JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.PoundageQuery;
using JALRITIA.DORVITEC.Manage.Enquiry;
using JALRITIA.DORVITEC.Manage.Risk;
using JALRITIA.DORVITEC.Manage.Runtime;
using static JALRITIA.DORVITEC.Resources;
using JALRITIA.Net;
using DateTimePicker = JALRITIA.DORVITEC.Controls.DateTimePicker;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;
using Message = JALRITIA.Net.Message;
using DataRow = System.Data.DataRow;

namespace JALRITIA.DORVITEC.Manage.Enquiry.Business
{
	public class PoundageQueryControl : DORVITECControl
	{
		public PoundageQueryControl()
		{
			this.InitializeComponent();
			// InitializeComponent must run first, because InitConditionFilter fills and wires
			// controls it creates. RemoveAt(0) then drops tabPage1, the detail tab.
			this.InitConditionFilter();
			// 去掉第一个标签页
			this.tabControl1.TabPages.RemoveAt(0);
		}

		private void InitBank(ComboBox bank)
		{
			this.InitBank(bank, false);
		}

		/// <summary>
		/// Adds a leading new BankInfo() placeholder, then DataInit.Banks in their order, skipping
		/// the bank named "PF" when isPf is true. The query buttons treat any selected item with an
		/// empty Name as no bank filter.
		/// </summary>
		private void InitBank(ComboBox bank, bool isPf)
		{
			bank.Items.Add(new BankInfo());
			foreach (BankInfo bankInfo in DataInit.Banks)
			{
				if (!isPf || !bankInfo.Name.Equals("PF"))
				{
					bank.Items.Add(bankInfo);
				}
			}
			bank.SelectedIndex = 0;
		}

		/// <summary>
		/// Each text change looks up the member name into the disabled name box, so the name
		/// follows every keystroke. Only the autocomplete list is cleared, so calling this twice on
		/// one box would attach a second TextChanged handler.
		/// </summary>
		private void InitMember(FuzzySearchTextBox memberId, TextBox memberName)
		{
			memberId.AutoCompleteCustomSource.Clear();
			memberId.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
			memberId.AutoCompleteMode = AutoCompleteMode.Suggest;
			memberId.AutoCompleteSource = AutoCompleteSource.CustomSource;
			memberId.TextChanged += delegate(object s, EventArgs e)
			{
				memberName.Text = DataInit.GetClearingNameById(memberId.Text, null);
			};
		}

		/// <summary>
		/// Runs once from the constructor. Each DataResponse gets the shared Fail handler plus its
		/// own success handler. Delegate.Combine appends to the chain the field already holds, so
		/// running this again would stack duplicate handlers.
		/// </summary>
		private void InitConditionFilter()
		{
			this.InitBank(this.cbbDetailBankId);
			this.InitBank(this.cbbSumBankId, true);
			this.InitMember(this.txtDetailMemberId, this.txtDetailMemberName);
			this.tpcDetail.Paged += this.tpcDetail_Paged;
			this.tpcSum.Paged += this.tpcSum_Paged;
			// 初始化响应
			this.detailResponse = new DataResponse<PoundageDetail>(this);
			// 失败响应
			DataResponse<PoundageDetail> dataResponse = this.detailResponse;
			dataResponse.Fail = (Action<int>)Delegate.Combine(dataResponse.Fail, new Action<int>(this.Fail));
			// 成功响应
			DataResponse<PoundageDetail> dataResponse2 = this.detailResponse;
			dataResponse2.Success = (DataResponse<PoundageDetail>.DataSuccess)Delegate.Combine(dataResponse2.Success, new DataResponse<PoundageDetail>.DataSuccess(this.DetailResponseSuccess));
			// 同样的汇总查询
			this.sumResponse = new DataResponse<PoundageSum>(this);
			DataResponse<PoundageSum> dataResponse3 = this.sumResponse;
			dataResponse3.Fail = (Action<int>)Delegate.Combine(dataResponse3.Fail, new Action<int>(this.Fail));
			DataResponse<PoundageSum> dataResponse4 = this.sumResponse;
			dataResponse4.Success = (DataResponse<PoundageSum>.DataSuccess)Delegate.Combine(dataResponse4.Success, new DataResponse<PoundageSum>.DataSuccess(this.SumResponseSuccess));
			// 导出相关操作
			this.InitExport();
		}

		/// <summary>
		/// Produces the compact yyyyMMdd text that the condition objects carry; an empty picker
		/// (null) becomes an empty string.
		/// </summary>
		private string OpenDayFormat(DateTime? date)
		{
			string result;
			if (date != null)
			{
				result = date.Value.ToString("yyyyMMdd");
			}
			else
			{
				result = "";
			}
			return result;
		}

		private string DateFormat(DateTime? date)
		{
			string result;
			if (date != null)
			{
				result = date.Value.ToString("yyyy-MM-dd");
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Maps a numeric bank id string to its display name, and null or empty gives empty text.
		/// long.Parse throws FormatException for an id that is not a number.
		/// </summary>
		private string BankFormat(string bankId)
		{
			string result;
			if (!string.IsNullOrEmpty(bankId))
			{
				result = DataInit.GetBankInfo(long.Parse(bankId)).Name;
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Null amounts give an empty cell; others go through
		/// MoneyTransfer.StorageToAccountDisplay.
		/// </summary>
		private string MoneyFormt(long? money)
		{
			string result;
			if (money != null)
			{
				result = MoneyTransfer.StorageToAccountDisplay(money.Value);
			}
			else
			{
				result = "";
			}
			return result;
		}

		private void DetailQueryResquest(int start, int limit)
		{
			this.DetailQueryResquest(null, start, limit);
		}

		/// <summary>
		/// Builds the request from the stored detailCond, not the controls, so paging and export
		/// repeat the last search. A zero sequence from Send registers nothing; otherwise the
		/// sequence is registered with flag.
		/// </summary>
		private void DetailQueryResquest(string flag, int start, int limit)
		{
			Message dataMsg = PoundageDetailQueryRequest.SendMessage(this.detailCond.BankId, this.detailCond.MemberId, this.detailCond.TimeStart, this.detailCond.TimeEnd, start, limit);
			long sequence = this.sender.Send(dataMsg, null, null);
			if (sequence != 0L)
			{
				base.AddSequence(sequence, flag);
			}
		}

		/// <summary>
		/// Only null-flag (screen) replies are drawn. BeginInvoke moves the grid work onto the
		/// control's UI thread, and the lambda ignores its argument.
		/// </summary>
		public void DetailQueryResponse(object flag, PageResult<PoundageDetail> result)
		{
			if (flag == null)
			{
				base.BeginInvoke(new Action<object>(delegate(object o)
				{
					// 行数清除
					this.dgvDetail.Rows.Clear();
					// 有结果的情况
					if (result != null && result.Results.Count > 0)
					{
						// 添加的行一次性添加比单行添加快
						int index = 0;
						// Rows go into an array and are added in one AddRange call. Cell indices 0
						// to 6 must match the dgvDetail column order set in InitializeComponent.
						DataGridViewRow[] rows = new DataGridViewRow[result.Results.Count];
						// 从结果中获取元素
						foreach (PoundageDetail poundageDetail in result.Results)
						{
							DataGridViewRow dataGridViewRow = new DataGridViewRow();
							dataGridViewRow.CreateCells(this.dgvDetail);
							dataGridViewRow.Tag = poundageDetail;
							dataGridViewRow.Cells[0].Value = poundageDetail.MemberId;
							dataGridViewRow.Cells[1].Value = poundageDetail.MemberName;
							dataGridViewRow.Cells[2].Value = this.BankFormat(poundageDetail.BankId);
							dataGridViewRow.Cells[3].Value = poundageDetail.OpenDay;
							dataGridViewRow.Cells[4].Value = this.MoneyFormt(poundageDetail.TradePoundage);
							dataGridViewRow.Cells[5].Value = this.MoneyFormt(poundageDetail.DeliveryPoundage);
							// A total that is null, zero or negative is left blank.
							dataGridViewRow.Cells[6].Value = (((poundageDetail.SumPoundage != null && poundageDetail.SumPoundage > 0L) ? this.MoneyFormt(poundageDetail.SumPoundage) : ""));
							rows[index] = dataGridViewRow;
							index++;
						}
						this.dgvDetail.Rows.AddRange(rows);
						// Paging values are copied only when the reply held rows; an empty reply
						// leaves the bar's previous Start, Limit and TotalSize.
						this.tpcDetail.Start = result.Start;
						this.tpcDetail.Limit = result.Limit;
						this.tpcDetail.TotalSize = result.TotalSize;
					}
					this.dgvDetail.ClearSelection();
				}), new object[]
				{
					this
				});
			}
		}

		/// <summary>
		/// Resets to the first page and uses the paging bar's current Limit as page size.
		/// </summary>
		private void btnQuery_Click(object sender, EventArgs e)
		{
			// 起始行数
			this.tpcDetail.Start = 0;
			// 记录输入的会员编码信息
			this.detailCond.MemberId = this.txtDetailMemberId.Text;
			// 起始时间
			this.detailCond.TimeStart = this.OpenDayFormat(this.dtpDetailTimeStart.Value);
			// 结束时间
			this.detailCond.TimeEnd = this.OpenDayFormat(this.dtpDetailTimeEnd.Value);
			this.detailCond.BankId = "";
			BankInfo bankInfo = this.cbbDetailBankId.SelectedItem as BankInfo;
			// 判断银行
			if (bankInfo != null && !string.IsNullOrEmpty(bankInfo.Name))
			{
				this.detailCond.BankId = bankInfo.Id.ToString();
			}
			this.detailCond.IsGather = this.cbDetailGather.Checked;
			// Column 3 is the date column. Hiding it in gather mode also removes its header from
			// the list btnExport collects from visible columns.
			this.dgvDetail.Columns[3].Visible = !this.detailCond.IsGather;
			this.DetailQueryResquest(this.tpcDetail.Start, this.tpcDetail.Limit);
		}

		/// <summary>
		/// The paging bar passes start as Data1 and limit as Data2.
		/// </summary>
		private void tpcDetail_Paged(object sender, DataEventArgs<int, int, TurnPageType> e)
		{
			this.DetailQueryResquest(e.Data1, e.Data2);
		}

		/// <summary>
		/// Clears the inputs and replaces detailCond, so a later page or export runs with empty
		/// filters; no query is sent and the grid keeps its rows.
		/// </summary>
		private void btnReset_Click(object sender, EventArgs e)
		{
			this.txtDetailMemberId.Text = "";
			this.txtDetailMemberName.Text = "";
			this.cbbDetailBankId.SelectedIndex = 0;
			this.dtpDetailTimeStart.Value = null;
			this.dtpDetailTimeEnd.Value = null;
			this.cbDetailGather.Checked = false;
			this.detailCond = new PoundageQueryControl.DetailCondition();
			this.dgvDetail.Columns[3].Visible = !this.detailCond.IsGather;
		}

		private void ExportSussess()
		{
			base.BeginInvoke(new Action<object>(delegate(object o)
			{
				MessageBox.Show(this, "操作成功!", "提示", MessageBoxIcon.Asterisk, new string[]
				{
					"确定"
				});
			}), new object[]
			{
				this
			});
		}

		/// <summary>
		/// Shows the wrapper's failure text; code is not used.
		/// </summary>
		private void ExportFail(string msg, int code)
		{
			base.BeginInvoke(new Action<object>(delegate(object o)
			{
				MessageBox.Show(this, msg, "提示", MessageBoxIcon.Exclamation, new string[]
				{
					"确定"
				});
			}), new object[]
			{
				this
			});
		}

		/// <summary>
		/// Each wrapper reports failures through ExportFail and converts pages with its Transfer
		/// method. It fetches pages through the Request chain and reports completion through
		/// ExportSussess.
		/// </summary>
		private void InitExport()
		{
			//明细
			this.DetailExport = new ExportWrapper<PoundageDetail>(new ExportWrapper<PoundageDetail>.ExportFail(this.ExportFail), new ExportWrapper<PoundageDetail>.Transfer(this.DetailDataTransfer));
			ExportWrapper<PoundageDetail> detailExport = this.DetailExport;
			detailExport.Request = (Action<int>)Delegate.Combine(detailExport.Request, new Action<int>(this.DetailExportRequest));
			ExportWrapper<PoundageDetail> detailExport2 = this.DetailExport;
			detailExport2.Success = (ExportWrapper<PoundageDetail>.Exported)Delegate.Combine(detailExport2.Success, new ExportWrapper<PoundageDetail>.Exported(this.ExportSussess));
			//汇总
			this.SumExport = new ExportWrapper<PoundageSum>(new ExportWrapper<PoundageSum>.ExportFail(this.ExportFail), new ExportWrapper<PoundageSum>.Transfer(this.SumDataTransfer));
			ExportWrapper<PoundageSum> sumExport = this.SumExport;
			sumExport.Request = (Action<int>)Delegate.Combine(sumExport.Request, new Action<int>(this.SumExportRequest));
			ExportWrapper<PoundageSum> sumExport2 = this.SumExport;
			sumExport2.Success = (ExportWrapper<PoundageSum>.Exported)Delegate.Combine(sumExport2.Success, new ExportWrapper<PoundageSum>.Exported(this.ExportSussess));
		}

		/// <summary>
		/// Asks for RuntimeValues.QueryMaxNumble rows from start with flag "1", so
		/// DetailResponseSuccess hands the reply to the exporter instead of the grid.
		/// </summary>
		private void DetailExportRequest(int start)
		{
			this.DetailQueryResquest("1", start, RuntimeValues.QueryMaxNumble);
		}

		/// <summary>
		/// A null flag goes to the grid; any other flag passes the page to DetailExport.Export on
		/// the UI thread.
		/// </summary>
		private void DetailResponseSuccess(object flag, PageResult<PoundageDetail> result)
		{
			if (flag == null)
			{
				this.DetailQueryResponse(flag, result);
			}
			else
			{
				base.BeginInvoke(new Action<object>(delegate(object o)
				{
					this.DetailExport.Export(result);
				}), new object[]
				{
					this
				});
			}
		}

		/// <summary>
		/// Headers are the visible columns in column index order. CreateExcelFile receives the
		/// TotalSize from the last screen query, and the first export page is requested from offset
		/// 0 only if that call returns true.
		/// </summary>
		private void btnExport_Click(object sender, EventArgs e)
		{
			List<string> headers = new List<string>();
			foreach (DataGridViewColumn dataGridViewColumn in this.dgvDetail.Columns)
			{
				if (dataGridViewColumn.Visible)
				{
					headers.Add(dataGridViewColumn.HeaderText);
				}
			}

			this.DetailExport.Name = "手续费查询明细数据";
			// Keys run one above the DataTable indices DetailDataTransfer writes. In gather mode
			// the fees sit in columns 3 to 5 (keys 4 to 6); otherwise they sit in 4 to 6 (keys 5
			// to 7).
			if (this.detailCond.IsGather)
			{
				this.DetailExport.CellTypes = new System.Collections.Generic.Dictionary<int, ExportExcel1.StyleType>
				{
					{
						4,
						ExportExcel1.StyleType.Number
					},
					{
						5,
						ExportExcel1.StyleType.Number
					},
					{
						6,
						ExportExcel1.StyleType.Number
					}
				};
			}
			else
			{
				this.DetailExport.CellTypes = new System.Collections.Generic.Dictionary<int, ExportExcel1.StyleType>
				{
					{
						5,
						ExportExcel1.StyleType.Number
					},
					{
						6,
						ExportExcel1.StyleType.Number
					},
					{
						7,
						ExportExcel1.StyleType.Number
					}
				};
			}
			if (this.DetailExport.CreateExcelFile(this.tpcDetail.TotalSize, headers))
			{
				this.DetailExportRequest(0);
			}
		}

		/// <summary>
		/// With gather off there are seven headers: the date goes to column 3 and the fees to 4, 5
		/// and 6. With gather on the date header is absent, so startIndex becomes 2 and the fees
		/// land in 3, 4 and 5. The mode is read from detailCond, which must still match the headers
		/// captured when the export began.
		/// </summary>
		private DataTable DetailDataTransfer(PageResult<PoundageDetail> source, List<string> heads)
		{
			DataTable dataTable = new DataTable();
			foreach (string columnName in heads)
			{
				dataTable.Columns.Add(columnName);
			}
			var startIndex = 3;
			var isGather = this.detailCond.IsGather;
			foreach (PoundageDetail poundageDetail in source.Results)
			{
				var row = dataTable.NewRow();
				row[0] = poundageDetail.MemberId;
				row[1] = poundageDetail.MemberName;
				row[2] = this.BankFormat(poundageDetail.BankId);
				if (isGather)
				{
					startIndex = 2;
				}
				else
				{
					row[startIndex] = poundageDetail.OpenDay;
				}
				row[startIndex + 1] = this.MoneyFormt(poundageDetail.TradePoundage);
				row[startIndex + 2] = this.MoneyFormt(poundageDetail.DeliveryPoundage);
				row[startIndex + 3] = (((poundageDetail.SumPoundage != null && poundageDetail.SumPoundage > 0L) ? this.MoneyFormt(poundageDetail.SumPoundage) : ""));
				dataTable.Rows.Add(row);
			}
			return dataTable;
		}

		/// <summary>
		/// Same as DetailExportRequest, but for summary pages.
		/// </summary>
		private void SumExportRequest(int start)
		{
			this.SumQueryRequest("1", start, RuntimeValues.QueryMaxNumble);
		}

		/// <summary>
		/// Routes summary replies by flag: null to the grid, anything else to SumExport.Export on
		/// the UI thread.
		/// </summary>
		private void SumResponseSuccess(object flag, PageResult<PoundageSum> result)
		{
			if (flag == null)
			{
				this.SumResponse(flag, result);
			}
			else
			{
				base.BeginInvoke(new Action<object>(delegate(object o)
				{
					this.SumExport.Export(result);
				}), new object[]
				{
					this
				});
			}
		}

		/// <summary>
		/// With gather off, date, bank and total fill columns 0, 1 and 2. With gather on, the date
		/// header is hidden, so startIndex -1 puts the bank at 0 and the total at 1.
		/// </summary>
		private DataTable SumDataTransfer(PageResult<PoundageSum> source, List<string> heads)
		{
			DataTable dataTable = new DataTable();
			foreach (string columnName in heads)
			{
				dataTable.Columns.Add(columnName);
			}
			int startIndex = 0;
			foreach (PoundageSum poundageSum in source.Results)
			{
				DataRow dataRow = dataTable.NewRow();
				if (sumCond.IsGather)
				{
					startIndex = -1;
				}
				else
				{
					dataRow[startIndex] = poundageSum.OpenDay;
				}
				dataRow[startIndex + 1] = this.BankFormat(poundageSum.BankId);
				dataRow[startIndex + 2] = this.MoneyFormt(poundageSum.SumPoundage);
				dataTable.Rows.Add(dataRow);
			}
			return dataTable;
		}

		// 汇总导出
		private void btnSumExport_Click(object sender, EventArgs e)
		{
			List<string> list = new List<string>();
			foreach (DataGridViewColumn dataGridViewColumn in this.dgvSum.Columns)
			{
				if (dataGridViewColumn.Visible)
				{
					list.Add(dataGridViewColumn.HeaderText);
				}
			}
			// The total is DataTable column 1 in gather mode and column 2 otherwise, so the keys
			// are 2 and 3.
			if (this.sumCond.IsGather)
			{
				this.SumExport.CellTypes = new Dictionary<int, ExportExcel1.StyleType>
				{
					{
						2,
						ExportExcel1.StyleType.Number
					}
				};
			}
			else
			{
				this.SumExport.CellTypes = new Dictionary<int, ExportExcel1.StyleType>
				{
					{
						3,
						ExportExcel1.StyleType.Number
					}
				};
			}
			this.SumExport.Name = "手续费查询汇总数据";
			if (this.SumExport.CreateExcelFile(this.tpcSum.TotalSize, list))
			{
				this.SumExportRequest(0);
			}
		}

		private void SumQueryRequest(int start, int limit)
		{
			this.SumQueryRequest(null, start, limit);
		}

		// 汇总查询
		private void SumQueryRequest(string flag, int start, int limit)
		{
			// Unlike the detail request, this request sends the gather flag.
			Message dataMsg = PoundageSumQueryRequest.SendMessage(this.sumCond.BankId, this.sumCond.TimeStart, this.sumCond.TimeEnd, this.sumCond.IsGather, start, limit);   // 发送信息
			long sequence = this.sender.Send(dataMsg, null, null);
			if (sequence != 0L)
			{
				base.AddSequence(sequence, flag);
			}
		}

		/// <summary>
		/// Creates sumCond if it is missing, snapshots the bank, dates and gather mode, hides date
		/// column 0 in gather mode, and requests the first page.
		/// </summary>
		private void btnSumQuery_Click(object sender, EventArgs e)
		{
			if (this.sumCond == null)
			{
				this.sumCond = new PoundageQueryControl.SumCondition();
			}
			this.tpcSum.Start = 0;          // 从第0行开始读取
			BankInfo bankInfo = this.cbbSumBankId.SelectedItem as BankInfo;
			this.sumCond.BankId = "";
			if (bankInfo != null && !string.IsNullOrEmpty(bankInfo.Name))
			{
				this.sumCond.BankId = bankInfo.Id.ToString();
			}
			this.sumCond.TimeStart = this.OpenDayFormat(this.dtpSumTimeStart.Value);
			this.sumCond.TimeEnd = this.OpenDayFormat(this.dtpSumTimeEnd.Value);
			this.sumCond.IsGather = this.cbSumGather.Checked;
			this.dgvSum.Columns[0].Visible = !this.sumCond.IsGather;
			this.SumQueryRequest(0, this.tpcSum.Limit);
		}

		/// <summary>
		/// A null result leaves the grid cleared with paging untouched. An empty but non-null
		/// result still updates Start, Limit and TotalSize.
		/// </summary>
		private void SumResponse(object flag, PageResult<PoundageSum> result)
		{
			if (flag == null)
			{
				base.BeginInvoke(new Action<object>(delegate(object o)
				{
					this.dgvSum.Rows.Clear();
					if (result != null)
					{
						if (result.Results.Count > 0)
						{
							DataGridViewRow[] rows = new DataGridViewRow[result.Results.Count];
							int index = 0;
							foreach (PoundageSum poundageSum in result.Results)
							{
								DataGridViewRow dataGridViewRow = new DataGridViewRow();
								dataGridViewRow.Tag = poundageSum;
								dataGridViewRow.CreateCells(this.dgvSum);
								dataGridViewRow.Cells[0].Value = poundageSum.OpenDay;
								dataGridViewRow.Cells[1].Value = this.BankFormat(poundageSum.BankId);
								dataGridViewRow.Cells[2].Value = this.MoneyFormt(poundageSum.SumPoundage);
								rows[index] = dataGridViewRow;
								index++;
							}
							this.dgvSum.Rows.AddRange(rows);
						}
						this.tpcSum.Start = result.Start;
						this.tpcSum.Limit = result.Limit;
						this.dgvSum.ClearSelection();
						this.tpcSum.TotalSize = result.TotalSize;
					}
				}), new object[]
				{
					this
				});
			}
		}

		private void tpcSum_Paged(object sender, DataEventArgs<int, int, TurnPageType> e)
		{
			this.SumQueryRequest(e.Data1, e.Data2);
		}

		/// <summary>
		/// Clears only the inputs; sumCond and the grid keep their values until the next query.
		/// </summary>
		private void btnSumReset_Click(object sender, EventArgs e)
		{
			this.dtpSumTimeStart.Value = null;
			this.dtpSumTimeEnd.Value = null;
			this.cbbSumBankId.SelectedIndex = 0;
			this.cbSumGather.Checked = false;
		}

		/// <summary>
		/// Queries use the sender stored here, so they depend on activation having run. Detail
		/// replies are subscribed under key "793" and summary replies under "794".
		/// </summary>
		protected override void OnActive(object sender, object messageSender, object datas)
		{
			base.OnActive(sender, messageSender, datas);
			this.sender = (messageSender as Sender);
			this.datas = (datas as Datas);
			this.datas["793"] += this.detailResponse.Response;
			this.datas["794"] += this.sumResponse.Response;
		}

		/// <summary>
		/// Removes the handlers OnActive added, so activating again does not attach them twice.
		/// </summary>
		protected override void OnInactive(object sender)
		{
			base.OnInactive(sender);
			this.datas["793"] -= this.detailResponse.Response;
			this.datas["794"] -= this.sumResponse.Response;
		}

		/// <summary>
		/// Shared by both DataResponse objects; shows the text from Resources.GetResultCode for
		/// code on the UI thread.
		/// </summary>
		private void Fail(int code)
		{
			base.BeginInvoke(new Action<object>(delegate(object o)
			{
				MessageBox.Show(this, "错误:" + Resources.GetResultCode(code), "错误", MessageBoxIcon.Hand, new string[]
				{
					"确定"
				});
			}), new object[]
			{
				this
			});
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// dgvDetail gets columns in the order member id, member name, bank, date, trade fee,
		/// delivery fee and total; dgvSum gets date, bank and total. Other methods address cells
		/// and visibility by these indices.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new TabPage();
			this.dgvDetail = new DataGridView();
			this.Column6 = new DataGridViewTextBoxColumn();
			this.Column7 = new DataGridViewTextBoxColumn();
			this.Column18 = new DataGridViewTextBoxColumn();
			this.Column8 = new DataGridViewTextBoxColumn();
			this.Column9 = new DataGridViewTextBoxColumn();
			this.Column10 = new DataGridViewTextBoxColumn();
			this.Column11 = new DataGridViewTextBoxColumn();
			this.toolStrip1 = new ToolStrip();
			this.toolStripLabel1 = new ToolStripLabel();
			this.tableLayoutPanel3 = new TableLayoutPanel();
			this.btnQuery = new Button();
			this.btnExport = new Button();
			this.btnReset = new Button();
			this.groupBox1 = new GroupBox();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.txtDetailMemberId = new FuzzySearchTextBox();
			this.txtDetailMemberName = new TextBox();
			this.cbbDetailBankId = new ComboBox();
			this.dtpDetailTimeStart = new DateTimePicker();
			this.dtpDetailTimeEnd = new DateTimePicker();
			this.panel1 = new Panel();
			this.cbDetailGather = new CheckBox();
			this.tpcDetail = new TurnPageControl();
			this.tabPage2 = new TabPage();
			this.dgvSum = new DataGridView();
			this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
			this.toolStrip2 = new ToolStrip();
			this.toolStripLabel2 = new ToolStripLabel();
			this.tableLayoutPanel4 = new TableLayoutPanel();
			this.btnSumQuery = new Button();
			this.btnSumExport = new Button();
			this.btnSumReset = new Button();
			this.groupBox2 = new GroupBox();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.cbbSumBankId = new ComboBox();
			this.dtpSumTimeStart = new DateTimePicker();
			this.dtpSumTimeEnd = new DateTimePicker();
			this.cbSumGather = new CheckBox();
			this.tpcSum = new TurnPageControl();
			this.dataGridViewTextBoxColumn16 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn15 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn14 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn13 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn17 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn18 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn23 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn22 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn21 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn20 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn19 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn24 = new DataGridViewTextBoxColumn();
			Label label = new Label();
			Label label2 = new Label();
			Label label3 = new Label();
			Label label4 = new Label();
			Label label5 = new Label();
			Label label6 = new Label();
			Label label7 = new Label();
			Label label8 = new Label();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((ISupportInitialize)this.dgvDetail).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((ISupportInitialize)this.dgvSum).BeginInit();
			this.toolStrip2.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			base.SuspendLayout();
			label.AutoSize = true;
			label.Dock = DockStyle.Fill;
			label.Location = new Point(3, 30);
			label.Name = "label11";
			label.Size = new Size(74, 30);
			label.TabIndex = 20;
			label.Text = "起始日期:";
			label.TextAlign = ContentAlignment.MiddleRight;
			label2.AutoSize = true;
			label2.Dock = DockStyle.Fill;
			label2.Location = new Point(508, 30);
			label2.Name = "label4";
			label2.Size = new Size(74, 30);
			label2.TabIndex = 6;
			label2.Text = "银行:";
			label2.TextAlign = ContentAlignment.MiddleRight;
			this.tabControl1.Alignment = TabAlignment.Bottom;
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = DockStyle.Fill;
			this.tabControl1.Location = new Point(0, 0);
			this.tabControl1.Margin = new Padding(3, 3, 3, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new Size(800, 600);
			this.tabControl1.TabIndex = 1;
			this.tabPage1.BackColor = SystemColors.Control;
			this.tabPage1.Controls.Add(this.dgvDetail);
			this.tabPage1.Controls.Add(this.toolStrip1);
			this.tabPage1.Controls.Add(this.tableLayoutPanel3);
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Controls.Add(this.tpcDetail);
			this.tabPage1.Location = new Point(4, 4);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new Padding(3);
			this.tabPage1.Size = new Size(792, 570);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "明细查询";
			this.dgvDetail.AllowUserToAddRows = false;
			this.dgvDetail.AllowUserToOrderColumns = true;
			this.dgvDetail.AllowUserToResizeRows = false;
			this.dgvDetail.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvDetail.BackgroundColor = SystemColors.Control;
			this.dgvDetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDetail.Columns.AddRange(new DataGridViewColumn[]
			{
				this.Column6,
				this.Column7,
				this.Column18,
				this.Column8,
				this.Column9,
				this.Column10,
				this.Column11
			});
			this.dgvDetail.Dock = DockStyle.Fill;
			this.dgvDetail.EditMode = DataGridViewEditMode.EditProgrammatically;
			this.dgvDetail.Location = new Point(3, 140);
			this.dgvDetail.Margin = new Padding(0);
			this.dgvDetail.MultiSelect = false;
			this.dgvDetail.Name = "dgvDetail";
			this.dgvDetail.ReadOnly = true;
			this.dgvDetail.RowHeadersVisible = false;
			this.dgvDetail.RowTemplate.Height = 27;
			this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvDetail.Size = new Size(786, 402);
			this.dgvDetail.TabIndex = 1;
			this.Column6.HeaderText = "会员编码";
			this.Column6.Name = "Column6";
			this.Column6.ReadOnly = true;
			this.Column7.HeaderText = "会员名称";
			this.Column7.Name = "Column7";
			this.Column7.ReadOnly = true;
			this.Column18.HeaderText = "银行名称";
			this.Column18.Name = "Column18";
			this.Column18.ReadOnly = true;
			this.Column8.HeaderText = "日期";
			this.Column8.Name = "Column8";
			this.Column8.ReadOnly = true;
			this.Column9.HeaderText = "交易手续费";
			this.Column9.Name = "Column9";
			this.Column9.ReadOnly = true;
			this.Column10.HeaderText = "交收手续费";
			this.Column10.Name = "Column10";
			this.Column10.ReadOnly = true;
			this.Column11.HeaderText = "合计手续费";
			this.Column11.Name = "Column11";
			this.Column11.ReadOnly = true;
			this.toolStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.toolStripLabel1
			});
			this.toolStrip1.Location = new Point(3, 115);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(786, 25);
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new Size(68, 22);
			this.toolStripLabel1.Text = "手续费明细";
			this.tableLayoutPanel3.ColumnCount = 4;
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			this.tableLayoutPanel3.Controls.Add(this.btnQuery, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.btnExport, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.btnReset, 3, 0);
			this.tableLayoutPanel3.Dock = DockStyle.Top;
			this.tableLayoutPanel3.Location = new Point(3, 85);
			this.tableLayoutPanel3.Margin = new Padding(0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			this.tableLayoutPanel3.Size = new Size(786, 30);
			this.tableLayoutPanel3.TabIndex = 4;
			this.btnQuery.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.btnQuery.Location = new Point(629, 3);
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.Size = new Size(74, 24);
			this.btnQuery.TabIndex = 3;
			this.btnQuery.Text = "查询";
			this.btnQuery.UseVisualStyleBackColor = true;
			this.btnQuery.Click += this.btnQuery_Click;
			this.btnExport.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.btnExport.Location = new Point(549, 3);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new Size(74, 24);
			this.btnExport.TabIndex = 3;
			this.btnExport.Text = "导出Excel";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += this.btnExport_Click;
			this.btnReset.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.btnReset.Location = new Point(709, 3);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new Size(74, 24);
			this.btnReset.TabIndex = 4;
			this.btnReset.Text = "重置";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += this.btnReset_Click;
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			this.groupBox1.Dock = DockStyle.Top;
			this.groupBox1.Location = new Point(3, 3);
			this.groupBox1.Margin = new Padding(0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(786, 82);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "查询条件";
			this.tableLayoutPanel1.ColumnCount = 9;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.11258f));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10f));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.44371f));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10f));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.44371f));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30f));
			this.tableLayoutPanel1.Controls.Add(label3, 3, 1);
			this.tableLayoutPanel1.Controls.Add(label, 0, 1);
			this.tableLayoutPanel1.Controls.Add(label4, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtDetailMemberId, 1, 0);
			this.tableLayoutPanel1.Controls.Add(label2, 6, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtDetailMemberName, 4, 0);
			this.tableLayoutPanel1.Controls.Add(label5, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.cbbDetailBankId, 7, 1);
			this.tableLayoutPanel1.Controls.Add(this.dtpDetailTimeStart, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.dtpDetailTimeEnd, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 6, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(3, 19);
			this.tableLayoutPanel1.Margin = new Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			this.tableLayoutPanel1.Size = new Size(780, 60);
			this.tableLayoutPanel1.TabIndex = 0;
			label3.AutoSize = true;
			label3.Dock = DockStyle.Fill;
			label3.Location = new Point(255, 30);
			label3.Name = "label2";
			label3.Size = new Size(74, 30);
			label3.TabIndex = 31;
			label3.Text = "结束日期:";
			label3.TextAlign = ContentAlignment.MiddleRight;
			label4.AutoSize = true;
			label4.Dock = DockStyle.Fill;
			label4.Location = new Point(3, 0);
			label4.Name = "label1";
			label4.Size = new Size(74, 30);
			label4.TabIndex = 0;
			label4.Text = "会员编码:";
			label4.TextAlign = ContentAlignment.MiddleRight;
			this.txtDetailMemberId.Dock = DockStyle.Fill;
			this.txtDetailMemberId.Location = new Point(83, 3);
			this.txtDetailMemberId.MaxLength = 9;
			this.txtDetailMemberId.Name = "txtDetailMemberId";
			this.txtDetailMemberId.Size = new Size(156, 23);
			this.txtDetailMemberId.TabIndex = 1;
			this.txtDetailMemberName.Dock = DockStyle.Fill;
			this.txtDetailMemberName.Enabled = false;
			this.txtDetailMemberName.Location = new Point(335, 3);
			this.txtDetailMemberName.MaxLength = 60;
			this.txtDetailMemberName.Name = "txtDetailMemberName";
			this.txtDetailMemberName.Size = new Size(157, 23);
			this.txtDetailMemberName.TabIndex = 5;
			label5.AutoSize = true;
			label5.Dock = DockStyle.Fill;
			label5.Location = new Point(255, 0);
			label5.Name = "label3";
			label5.Size = new Size(74, 30);
			label5.TabIndex = 4;
			label5.Text = "会员名称:";
			label5.TextAlign = ContentAlignment.MiddleRight;
			this.cbbDetailBankId.Dock = DockStyle.Fill;
			this.cbbDetailBankId.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbbDetailBankId.FormattingEnabled = true;
			this.cbbDetailBankId.Location = new Point(588, 33);
			this.cbbDetailBankId.Name = "cbbDetailBankId";
			this.cbbDetailBankId.Size = new Size(157, 25);
			this.cbbDetailBankId.TabIndex = 28;
			this.dtpDetailTimeStart.CustomFormat = "yyyy-MM-dd";
			this.dtpDetailTimeStart.Dock = DockStyle.Fill;
			this.dtpDetailTimeStart.Format = DateTimePickerFormat.Custom;
			this.dtpDetailTimeStart.Location = new Point(83, 33);
			this.dtpDetailTimeStart.Name = "dtpDetailTimeStart";
			this.dtpDetailTimeStart.Size = new Size(156, 23);
			this.dtpDetailTimeStart.TabIndex = 29;
			this.dtpDetailTimeStart.Value = null;
			this.dtpDetailTimeEnd.CustomFormat = "yyyy-MM-dd";
			this.dtpDetailTimeEnd.Dock = DockStyle.Fill;
			this.dtpDetailTimeEnd.Format = DateTimePickerFormat.Custom;
			this.dtpDetailTimeEnd.Location = new Point(335, 33);
			this.dtpDetailTimeEnd.Name = "dtpDetailTimeEnd";
			this.dtpDetailTimeEnd.Size = new Size(157, 23);
			this.dtpDetailTimeEnd.TabIndex = 30;
			this.dtpDetailTimeEnd.Value = null;
			this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
			this.panel1.Controls.Add(this.cbDetailGather);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new Point(508, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(237, 24);
			this.panel1.TabIndex = 32;
			this.cbDetailGather.AutoSize = true;
			this.cbDetailGather.Dock = DockStyle.Fill;
			this.cbDetailGather.Location = new Point(0, 0);
			this.cbDetailGather.Name = "cbDetailGather";
			this.cbDetailGather.Size = new Size(237, 24);
			this.cbDetailGather.TabIndex = 0;
			this.cbDetailGather.Text = "是否汇总";
			this.cbDetailGather.UseVisualStyleBackColor = true;
			this.tpcDetail.Dock = DockStyle.Bottom;
			this.tpcDetail.Font = new Font("Microsoft YaHei UI", 9f);
			this.tpcDetail.GripStyle = ToolStripGripStyle.Hidden;
			this.tpcDetail.Location = new Point(3, 542);
			this.tpcDetail.Name = "tpcDetail";
			this.tpcDetail.Size = new Size(786, 25);
			this.tpcDetail.TabIndex = 2;
			this.tpcDetail.TotalSize = 0;
			this.tabPage2.Controls.Add(this.dgvSum);
			this.tabPage2.Controls.Add(this.toolStrip2);
			this.tabPage2.Controls.Add(this.tableLayoutPanel4);
			this.tabPage2.Controls.Add(this.groupBox2);
			this.tabPage2.Controls.Add(this.tpcSum);
			this.tabPage2.Location = new Point(4, 4);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new Padding(3);
			this.tabPage2.Size = new Size(792, 570);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "汇总查询";
			this.tabPage2.UseVisualStyleBackColor = true;
			this.dgvSum.AllowUserToAddRows = false;
			this.dgvSum.AllowUserToOrderColumns = true;
			this.dgvSum.AllowUserToResizeRows = false;
			this.dgvSum.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvSum.BackgroundColor = SystemColors.Control;
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.NullValue = "-";
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.dgvSum.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.dgvSum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvSum.Columns.AddRange(new DataGridViewColumn[]
			{
				this.dataGridViewTextBoxColumn1,
				this.dataGridViewTextBoxColumn2,
				this.dataGridViewTextBoxColumn3
			});
			this.dgvSum.Dock = DockStyle.Fill;
			this.dgvSum.EditMode = DataGridViewEditMode.EditProgrammatically;
			this.dgvSum.Location = new Point(3, 111);
			this.dgvSum.MultiSelect = false;
			this.dgvSum.Name = "dgvSum";
			this.dgvSum.ReadOnly = true;
			this.dgvSum.RowHeadersVisible = false;
			this.dgvSum.RowTemplate.Height = 27;
			this.dgvSum.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvSum.Size = new Size(786, 431);
			this.dgvSum.TabIndex = 3;
			this.dataGridViewTextBoxColumn1.HeaderText = "日期";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.HeaderText = "银行";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			this.dataGridViewTextBoxColumn3.HeaderText = "合计手续费";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			this.toolStrip2.Items.AddRange(new ToolStripItem[]
			{
				this.toolStripLabel2
			});
			this.toolStrip2.Location = new Point(3, 86);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new Size(786, 25);
			this.toolStrip2.TabIndex = 4;
			this.toolStrip2.Text = "toolStrip2";
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new Size(68, 22);
			this.toolStripLabel2.Text = "手续费汇总";
			this.tableLayoutPanel4.BackColor = SystemColors.Control;
			this.tableLayoutPanel4.ColumnCount = 4;
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			this.tableLayoutPanel4.Controls.Add(this.btnSumQuery, 2, 0);
			this.tableLayoutPanel4.Controls.Add(this.btnSumExport, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.btnSumReset, 3, 0);
			this.tableLayoutPanel4.Dock = DockStyle.Top;
			this.tableLayoutPanel4.Location = new Point(3, 55);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 1;
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel4.Size = new Size(786, 31);
			this.tableLayoutPanel4.TabIndex = 6;
			this.btnSumQuery.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.btnSumQuery.Location = new Point(629, 3);
			this.btnSumQuery.Name = "btnSumQuery";
			this.btnSumQuery.Size = new Size(74, 25);
			this.btnSumQuery.TabIndex = 2;
			this.btnSumQuery.Text = "查询";
			this.btnSumQuery.UseVisualStyleBackColor = true;
			this.btnSumQuery.Click += this.btnSumQuery_Click;
			this.btnSumExport.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.btnSumExport.Location = new Point(549, 3);
			this.btnSumExport.Name = "btnSumExport";
			this.btnSumExport.Size = new Size(74, 25);
			this.btnSumExport.TabIndex = 2;
			this.btnSumExport.Text = "导出Excel";
			this.btnSumExport.UseVisualStyleBackColor = true;
			this.btnSumExport.Click += this.btnSumExport_Click;
			this.btnSumReset.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.btnSumReset.Location = new Point(709, 3);
			this.btnSumReset.Name = "btnSumReset";
			this.btnSumReset.Size = new Size(74, 25);
			this.btnSumReset.TabIndex = 3;
			this.btnSumReset.Text = "重置";
			this.btnSumReset.UseVisualStyleBackColor = true;
			this.btnSumReset.Click += this.btnSumReset_Click;
			this.groupBox2.BackColor = SystemColors.Control;
			this.groupBox2.Controls.Add(this.tableLayoutPanel2);
			this.groupBox2.Dock = DockStyle.Top;
			this.groupBox2.Location = new Point(3, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(786, 52);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "查询条件";
			this.tableLayoutPanel2.ColumnCount = 10;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45f));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10f));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65f));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334f));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10f));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65f));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334f));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 11f));
			this.tableLayoutPanel2.Controls.Add(this.cbbSumBankId, 0, 0);
			this.tableLayoutPanel2.Controls.Add(label6, 0, 0);
			this.tableLayoutPanel2.Controls.Add(label7, 4, 0);
			this.tableLayoutPanel2.Controls.Add(this.dtpSumTimeStart, 5, 0);
			this.tableLayoutPanel2.Controls.Add(label8, 7, 0);
			this.tableLayoutPanel2.Controls.Add(this.dtpSumTimeEnd, 8, 0);
			this.tableLayoutPanel2.Controls.Add(this.cbSumGather, 3, 0);
			this.tableLayoutPanel2.Dock = DockStyle.Fill;
			this.tableLayoutPanel2.Location = new Point(3, 19);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
			this.tableLayoutPanel2.Size = new Size(780, 30);
			this.tableLayoutPanel2.TabIndex = 0;
			this.cbbSumBankId.Dock = DockStyle.Fill;
			this.cbbSumBankId.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbbSumBankId.FormattingEnabled = true;
			this.cbbSumBankId.Location = new Point(48, 3);
			this.cbbSumBankId.Name = "cbbSumBankId";
			this.cbbSumBankId.Size = new Size(151, 25);
			this.cbbSumBankId.TabIndex = 29;
			label6.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			label6.AutoSize = true;
			label6.Location = new Point(3, 0);
			label6.Name = "label14";
			label6.Size = new Size(39, 32);
			label6.TabIndex = 0;
			label6.Text = "银行:";
			label6.TextAlign = ContentAlignment.MiddleRight;
			label7.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			label7.AutoSize = true;
			label7.Location = new Point(315, 0);
			label7.Name = "label16";
			label7.Size = new Size(59, 32);
			label7.TabIndex = 4;
			label7.Text = "开始日期:";
			label7.TextAlign = ContentAlignment.MiddleRight;
			this.dtpSumTimeStart.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.dtpSumTimeStart.CustomFormat = "yyyy-MM-dd";
			this.dtpSumTimeStart.Format = DateTimePickerFormat.Custom;
			this.dtpSumTimeStart.Location = new Point(380, 3);
			this.dtpSumTimeStart.Name = "dtpSumTimeStart";
			this.dtpSumTimeStart.Size = new Size(152, 23);
			this.dtpSumTimeStart.TabIndex = 8;
			this.dtpSumTimeStart.Value = null;
			label8.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			label8.AutoSize = true;
			label8.Location = new Point(548, 0);
			label8.Name = "label17";
			label8.Size = new Size(59, 32);
			label8.TabIndex = 6;
			label8.Text = "结束日期:";
			label8.TextAlign = ContentAlignment.MiddleRight;
			this.dtpSumTimeEnd.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.dtpSumTimeEnd.CustomFormat = "yyyy-MM-dd";
			this.dtpSumTimeEnd.Format = DateTimePickerFormat.Custom;
			this.dtpSumTimeEnd.Location = new Point(613, 3);
			this.dtpSumTimeEnd.Name = "dtpSumTimeEnd";
			this.dtpSumTimeEnd.Size = new Size(152, 23);
			this.dtpSumTimeEnd.TabIndex = 9;
			this.dtpSumTimeEnd.Value = null;
			this.cbSumGather.AutoSize = true;
			this.cbSumGather.Dock = DockStyle.Fill;
			this.cbSumGather.Location = new Point(215, 3);
			this.cbSumGather.Name = "cbSumGather";
			this.cbSumGather.Size = new Size(94, 26);
			this.cbSumGather.TabIndex = 30;
			this.cbSumGather.Text = "是否汇总";
			this.cbSumGather.UseVisualStyleBackColor = true;
			this.tpcSum.Dock = DockStyle.Bottom;
			this.tpcSum.Font = new Font("Microsoft YaHei UI", 9f);
			this.tpcSum.GripStyle = ToolStripGripStyle.Hidden;
			this.tpcSum.Location = new Point(3, 542);
			this.tpcSum.Margin = new Padding(3, 4, 3, 4);
			this.tpcSum.Name = "tpcSum";
			this.tpcSum.Size = new Size(786, 25);
			this.tpcSum.TabIndex = 1;
			this.tpcSum.TotalSize = 0;
			this.dataGridViewTextBoxColumn16.HeaderText = "交收日期";
			this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
			this.dataGridViewTextBoxColumn15.HeaderText = "卖方交收手续费";
			this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
			this.dataGridViewTextBoxColumn14.HeaderText = "卖方手续费率";
			this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
			this.dataGridViewTextBoxColumn13.HeaderText = "买方交收手续费";
			this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
			this.dataGridViewTextBoxColumn12.HeaderText = "买方手续费率";
			this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
			this.dataGridViewTextBoxColumn17.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn17.HeaderText = "合约编码";
			this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
			this.dataGridViewTextBoxColumn18.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn18.HeaderText = "匹配数量";
			this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
			this.dataGridViewTextBoxColumn23.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn23.HeaderText = "已收货款";
			this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
			this.dataGridViewTextBoxColumn22.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn22.HeaderText = "已付货款";
			this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
			this.dataGridViewTextBoxColumn21.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn21.HeaderText = "卖方手续费";
			this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
			this.dataGridViewTextBoxColumn20.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn20.HeaderText = "买方手续费";
			this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
			this.dataGridViewTextBoxColumn19.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn19.HeaderText = "实际交收量";
			this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
			this.dataGridViewTextBoxColumn11.HeaderText = "已收货款";
			this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
			this.dataGridViewTextBoxColumn10.HeaderText = "已付货款";
			this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
			this.dataGridViewTextBoxColumn9.HeaderText = "实际数量";
			this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
			this.dataGridViewTextBoxColumn24.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			this.dataGridViewTextBoxColumn24.HeaderText = "交收盈亏";
			this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
			base.AutoScaleDimensions = new SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.tabControl1);
			base.Name = "PoundageQueryControl";
			base.Size = new Size(800, 600);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			((ISupportInitialize)this.dgvDetail).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((ISupportInitialize)this.dgvSum).EndInit();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Assigned in OnActive; every query is sent through it.
		/// </summary>
		private Sender sender;

		private Datas datas;

		/// <summary>
		/// Last snapshot of the detail filters; paging and export read it instead of the controls.
		/// </summary>
		private PoundageQueryControl.DetailCondition detailCond = new PoundageQueryControl.DetailCondition();

		private DataResponse<PoundageDetail> detailResponse;

		private ExportWrapper<PoundageDetail> DetailExport;

		private ExportWrapper<PoundageSum> SumExport;

		/// <summary>
		/// Last snapshot of the summary filters, read by paging, export and SumDataTransfer.
		/// </summary>
		private PoundageQueryControl.SumCondition sumCond = new PoundageQueryControl.SumCondition();

		private DataResponse<PoundageSum> sumResponse;

		private IContainer components;

		private TextBox txtDetailMemberName;

		private TabPage tabPage1;

		private DataGridView dgvDetail;

		private ToolStrip toolStrip1;

		private ToolStripLabel toolStripLabel1;

		private TableLayoutPanel tableLayoutPanel3;

		private Button btnQuery;

		private Button btnExport;

		private Button btnReset;

		private GroupBox groupBox1;

		private TableLayoutPanel tableLayoutPanel1;

		private FuzzySearchTextBox txtDetailMemberId;

		private ComboBox cbbDetailBankId;

		private DateTimePicker dtpDetailTimeStart;

		private DateTimePicker dtpDetailTimeEnd;

		private TurnPageControl tpcDetail;

		private TabPage tabPage2;

		private DataGridView dgvSum;

		private ToolStrip toolStrip2;

		private ToolStripLabel toolStripLabel2;

		private TableLayoutPanel tableLayoutPanel4;

		private Button btnSumQuery;

		private Button btnSumExport;

		private Button btnSumReset;

		private GroupBox groupBox2;

		private TableLayoutPanel tableLayoutPanel2;

		private DateTimePicker dtpSumTimeStart;

		private DateTimePicker dtpSumTimeEnd;

		private TurnPageControl tpcSum;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;

		private DataGridViewTextBoxColumn Column6;

		private DataGridViewTextBoxColumn Column7;

		private DataGridViewTextBoxColumn Column18;

		private DataGridViewTextBoxColumn Column8;

		private DataGridViewTextBoxColumn Column9;

		private DataGridViewTextBoxColumn Column10;

		private DataGridViewTextBoxColumn Column11;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

		private ComboBox cbbSumBankId;

		private Panel panel1;

		private CheckBox cbDetailGather;

		private CheckBox cbSumGather;

		private System.Windows.Forms.TabControl tabControl1;

		/// <summary>
		/// Dates are held as yyyyMMdd text, and an empty BankId means no bank filter.
		/// </summary>
		private class DetailCondition
		{
			public string BankId { get; set; }

			public string MemberId { get; set; }

			public string TimeStart { get; set; }

			public string TimeEnd { get; set; }

			public bool IsGather { get; set; }
		}

		/// <summary>
		/// Has no member filter, and its IsGather is sent with each summary request.
		/// </summary>
		private class SumCondition
		{
			public string BankId { get; set; }

			public string TimeStart { get; set; }

			public string TimeEnd { get; set; }

			public bool IsGather { get; set; }
		}
	}
}
