/*
 * Runs a subclass's exec on a System.Threading.Timer, either from a start time at a fixed interval
 * or daily at a clock time. In daily mode each run recomputes its next due time from _hour and
 * _min. Stop sets a flag that exec can poll through checkInterrupt, then disposes the timer.
 */
using System;
using System.Threading;

namespace Common {
    public class InterupptException : Exception{ }

    public abstract class TimerBase : IDisposable {
        private Timer timer;
        private Boolean isStop;

        private int _hour = -1;
        private int _min = -1;
        private static ILogger logger = LogManager.GetLogger();


        protected abstract void exec(Object state);


        /// <summary>
        /// Any exception from exec, including the InterupptException from checkInterrupt, is logged
        /// as fatal and goes no further than this callback.
        /// </summary>
        private void _exec(Object state) {
            try {
                exec(state);
            } catch (Exception e) {
                logger.Fatal("予期しないエラーによりタイマーが強制終了しました。",e);
            } finally {
                // _hour is set only by the hour/minute overloads. Each run then re-aims the next
                // due time at that clock time, unless the timer was stopped meanwhile.
                if (_hour >= 0 && !isStop) {
                    Change(getNextTime(_hour, _min), new TimeSpan(1, 0, 0, 0));
                }
            }
        }

        protected DateTime getNextTime(String hhmm) {
            if (String.IsNullOrWhiteSpace(hhmm)) {
                return DateTime.Now;
            }
            // "0930" gives 9 and 30; the string needs at least four digit characters.
            return getNextTime(
                Int32.Parse(hhmm.Substring(0, 2)),
                Int32.Parse(hhmm.Substring(2, 2))
                );
        }
        /// <summary>
        /// Adds hh hours and mm minutes to today's midnight and moves the result a day on if it has
        /// passed. At 10:00, (9, 30) gives tomorrow 09:30 and (11, 0) gives today 11:00. There is
        /// no range check, so (25, 0) gives tomorrow 01:00.
        /// </summary>
        protected DateTime getNextTime(int hh, int mm) {
            DateTime now = DateTime.Now;
            var ret = now.Date.AddHours(hh).AddMinutes(mm);

            if (ret < now) {
                ret = ret.AddDays(1);
            }
            return ret;
        }

        public void Start(DateTime start_time, TimeSpan interval) {
            isStop = false;
            // The due time is start_time minus now, so start_time must lie ahead; Timer rejects
            // negative due times other than -1 ms.
            timer = new Timer(_exec, null, start_time - DateTime.Now, interval);
            
        }

        public void Start(int hour, int min){
            _hour = hour;
            _min = min;
            logger.InfoFormat("{2} Start {0}:{1}",hour,min,this.GetType().Name);
            Start(getNextTime(_hour, _min), new TimeSpan(1, 0, 0, 0));
        }

        public virtual void Stop() {
            isStop = true;
            if (timer != null) {
                timer.Dispose();
            }
        }

        public void Dispose() {
            Stop();
            timer = null;
        }

        protected void checkInterrupt() {
            if (isStop) {
                throw new InterupptException();
            }
        }

        public void Change(DateTime start_time, TimeSpan interval) {
            timer.Change(start_time - DateTime.Now, interval);
            logger.DebugFormat("{0}の実行日時を変更しました。 次回実行：{1}, 間隔：{2}",GetType().ToString(),start_time.ToString("o"),interval.ToString());

        }

        /// <summary>
        /// Also puts a timer started with Start(DateTime, TimeSpan) into daily mode, since _exec
        /// re-aims the timer whenever _hour is set.
        /// </summary>
        public void Change(int hour, int min) {
            _hour = hour;
            _min = min;
            Change(getNextTime(_hour, _min), new TimeSpan(1, 0, 0, 0));
        }
    }
}
