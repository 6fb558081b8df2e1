/*
 * Keeps a running estimate of server time in ticks. Each 200 ms tick advances it by local elapsed
 * time and raises TimeRefreshed, while ServerTimeSync events reset the base and the
 * local-minus-server Delay. BeforeWait snapshots each interval's starting state, and a resync is
 * requested when the offset drifts past MaxDeviation.
 */
namespace EvvoVo.Trading.Strategy {
	using System;
	using System.Timers;

	public class ServerTimeMonitor {
		public ServerTimeMonitor(JALRITIA.DORVITEC.Trade.IDatas datas) {
			this.datas = datas as JALRITIA.DORVITEC.Trade.Datas;
			// Half a second in ticks, 5,000,000.
			MaxDeviation = TimeSpan.TicksPerSecond / 2;
			this.timer = new System.Timers.Timer(200) {AutoReset = true};
			this.timer.Elapsed += this.TimerElapsed;
			this.ServerTime = DateTime.Now;
			this.BeforeWait();
		}

		~ServerTimeMonitor() {
			datas.ServerTimeSync -= OnServerTimeSync;
		}

		private void OnServerTimeSync(object sender, JALRITIA.DORVITEC.Trade.DataEventArgs<DateTime> e) {
			this.ServerTime = e.Data;
		}

		private JALRITIA.DORVITEC.Trade.Datas datas;
		private System.Timers.Timer timer;
		private long serverTime;
		private long estimatedTicks;
		private long serverTicksAtWait;
		private long delayAtWait;
		private long waitStartTicks;

		private void BeforeWait() {
			// serverTicksAtWait lets the next tick tell whether a sync replaced serverTime during
			// the wait.
			this.estimatedTicks = serverTicksAtWait = serverTime;
			this.delayAtWait = Delay;
			this.waitStartTicks = DateTime.Now.Ticks;
		}

		public event Action<long> TimeRefreshed;

		public long MaxDeviation {
			get;
			set;
		}

		public long Delay {
			get;
			private set;
		}

		public DateTime ServerTime {
			get {
				// Returns the running estimate, not the last value received.
				return new DateTime(this.estimatedTicks);
			}
			set {
				// Local minus server ticks: local 10:00:02 against server 10:00:00 gives a Delay
				// of two seconds.
				this.Delay = DateTime.Now.Ticks - (this.serverTime = value.Ticks);
			}
		}

		private void TimerElapsed(object sender, ElapsedEventArgs e) {
			// 計時並校正
			this.estimatedTicks += DateTime.Now.Ticks - this.waitStartTicks;

			if(this.TimeRefreshed != null)
				this.TimeRefreshed(this.estimatedTicks);
			var offset = DateTime.Now.Ticks - this.estimatedTicks;

			if(this.serverTicksAtWait == this.serverTime) { // 在計時過程中 serverTime 沒有變動, 以 estimatedTicks 進行修正．
				// The estimate becomes the next base; Delay keeps its last synced value.
				this.serverTime = this.estimatedTicks;
			}
			if(Math.Abs(this.delayAtWait - offset) > MaxDeviation) { // 等待時間變動太大
				this.datas.SyncServerTime();
			}
			this.BeforeWait();
		}

		public void Start() {
			datas.ServerTimeSync += OnServerTimeSync;
			this.datas.SyncServerTime();
			this.timer.Start();
		}

		public bool Enabled {
			get { return this.timer.Enabled; }
			set { this.timer.Enabled = value; }
		}

		public void Stop() {
			// Unsubscribes before stopping, so no sync can reset the base while the timer is idle.
			datas.ServerTimeSync -= OnServerTimeSync;
			this.timer.Stop();
		}
	}
}
