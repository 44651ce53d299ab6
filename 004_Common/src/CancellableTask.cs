/*
 * Runs a body on a thread-pool task and reports the outcome through OnComplete, OnError and OnEnd.
 * Start chooses between two kinds of parameter: one supplied by the caller, which is never closed,
 * and one built by openParam, which closeParam receives after OnEnd. Cancellation is cooperative:
 * Cancell only sets the token source, so the body must poll IsCancellationRequested, and the flag
 * suppresses OnComplete.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Common
{
	/// <summary>
	/// 別スレッドで処理を行うキャンセル可能なタスク
	/// <para>処理、OnComplete(処理またはOnCompleteで例外が起きたらOnError)、OnEndの順に呼ぶ。キャンセルされたらOnCompleteは呼ばないが、OnEndは必ず呼ぶ。</para>
	/// </summary>
	/// <typeparam name="T">処理に渡すパラメータ(WCFクライアント等)</typeparam>
	public class CancellableTask<T> : ICancellable where T : class
	{
		private readonly Action<CancellableTask<T>, T> body;
		private readonly Func<T> openParam;
		private readonly Action<T> closeParam;
		private CancellationTokenSource cancelSource = new CancellationTokenSource();

		/// <summary>
		/// 処理が正常に終了した時(キャンセルされていたら呼ばない)
		/// </summary>
		public event Action<CancellableTask<T>, T> OnComplete;

		/// <summary>
		/// 処理またはOnCompleteで例外が起きた時
		/// </summary>
		public event Action<CancellableTask<T>, T, IList<Exception>> OnError;

		/// <summary>
		/// 終了時(成功・失敗・キャンセルに関わらず)
		/// </summary>
		public event Action<CancellableTask<T>, T> OnEnd;

		/// <summary>
		/// 処理結果の受け渡し用
		/// </summary>
		public object Container { get; set; }

		/// <summary>
		/// 実行中(最後に実行した)タスク。未実行ならnull
		/// </summary>
		public Task CurrentTask { get; private set; }

		/// <summary>
		/// 実行が終了したか
		/// </summary>
		public bool IsCompleted
		{
			get { return this.CurrentTask != null && this.CurrentTask.IsCompleted; }
		}

		public bool IsCancellationRequested
		{
			get { return this.cancelSource.IsCancellationRequested; }
		}

		public CancellableTask(Action<CancellableTask<T>, T> body)
			: this(body, null, null)
		{
		}

		/// <summary>
		/// パラメータなしで開始した時は、openParamで作ったパラメータを処理に渡し、OnEndの後でcloseParamに渡す
		/// </summary>
		public CancellableTask(Action<CancellableTask<T>, T> body, Func<T> openParam, Action<T> closeParam)
		{
			this.body = body;
			this.openParam = openParam;
			this.closeParam = closeParam;
		}

		public void Cancell()
		{
			this.cancelSource.Cancel();
		}

		/// <summary>
		/// 開始する
		/// </summary>
		/// <param name="isAsync">trueならすぐに戻る。falseなら終了まで待つ</param>
		public void Start(bool isAsync)
		{
			// The parameter is opened only when an openParam was given; otherwise the body
			// receives null.
			this.Start(null, this.openParam != null, isAsync);
		}

		/// <summary>
		/// 指定のパラメータで開始する(パラメータは閉じない)
		/// </summary>
		/// <param name="param">処理に渡すパラメータ</param>
		/// <param name="isAsync">trueならすぐに戻る。falseなら終了まで待つ</param>
		public void Start(T param, bool isAsync)
		{
			this.Start(param, false, isAsync);
		}

		private void Start(T param, bool isOpen, bool isAsync)
		{
			// Each Start creates a fresh source, so a Cancell made before Start, or aimed at an
			// earlier run, does not affect this run.
			this.cancelSource = new CancellationTokenSource();
			this.CurrentTask = Task.Run(() => this.Run(param, isOpen));
			if (!isAsync)
			{
				// Exceptions from the body and from OnComplete are caught inside Run. Wait
				// therefore throws, as AggregateException, only when OnError, OnEnd or closeParam
				// throws.
				this.CurrentTask.Wait();
			}
		}

		private void Run(T param, bool isOpen)
		{
			try
			{
				try
				{
					if (isOpen)
					{
						// If openParam throws, param stays null. OnError and OnEnd then receive
						// null, and closeParam is skipped.
						param = this.openParam();
					}
					this.body(this, param);
					if (!this.IsCancellationRequested)
					{
						this.OnComplete?.Invoke(this, param);
					}
				}
				catch (Exception ex)
				{
					this.OnError?.Invoke(this, param, new List<Exception> { ex });
				}
				finally
				{
					this.OnEnd?.Invoke(this, param);
				}
			}
			finally
			{
				// This outer finally still closes the opened parameter when an OnError or OnEnd
				// handler throws.
				if (isOpen && param != null)
				{
					this.closeParam(param);
				}
			}
		}
	}
}
