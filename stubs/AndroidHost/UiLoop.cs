// Stand-in for the phone's main (UI) thread: one thread running a queue of work, with timers; MAUI's
// dispatcher, MainThread and async continuations (SynchronizationContext) all land on it.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Diagnostics.Tracing;
using System.Reflection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Dispatching;

namespace AndroidHost;

public sealed class UiLoop : SynchronizationContext, IDispatcher, IDispatcherProvider, IDisposable
{
    private readonly BlockingCollection<Action> _queue = new();
    private readonly HttpRequests _http;
    private int _pending, _requests;
    private long _lastWork = Stopwatch.GetTimestamp();

    public Thread Thread { get; }

    /// <summary>An exception nothing caught on the loop (on a phone: the app would crash).</summary>
    public event Action<Exception> Unhandled;
    public bool IsDispatchRequired => Thread.CurrentThread != Thread;

    public UiLoop()
    {
        Thread = new Thread(Run) { Name = "phone-ui", IsBackground = true };
        Thread.Start();
        _http = new HttpRequests(this);
    }

    /// <summary>Makes this loop MAUI's dispatcher and main thread.</summary>
    public void Install()
    {
        DispatcherProvider.SetCurrent(this);
        typeof(MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.NonPublic)!
            .Invoke(null, [(Func<bool>)(() => !IsDispatchRequired), (Action<Action>)(a => Post(_ => a(), null))]);
    }

    private void Run()
    {
        SetSynchronizationContext(this);
        foreach (var work in _queue.GetConsumingEnumerable())
        {
            try { work(); }
            catch (Exception e) { Unhandled?.Invoke(e); }
            finally { Touch(); Interlocked.Decrement(ref _pending); }
        }
    }

    private void Touch() => Interlocked.Exchange(ref _lastWork, Stopwatch.GetTimestamp());

    public override void Post(SendOrPostCallback d, object state)
    {
        Interlocked.Increment(ref _pending);
        try { _queue.Add(() => d(state)); }
        catch (InvalidOperationException) { Interlocked.Decrement(ref _pending); } // the phone is off: work for it is dropped
    }

    public override void Send(SendOrPostCallback d, object state)
    {
        if (!IsDispatchRequired) d(state);
        else Invoke(() => d(state)).GetAwaiter().GetResult();
    }

    public override SynchronizationContext CreateCopy() => this;

    /// <summary>Runs <paramref name="work"/> on the loop and completes once its task completes.</summary>
    public Task<T> InvokeAsync<T>(Func<Task<T>> work)
    {
        var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        Post(async _ =>
        {
            try { done.SetResult(await work()); }
            catch (Exception e) { done.SetException(e); }
        }, null);
        return done.Task;
    }

    public Task InvokeAsync(Func<Task> work) => InvokeAsync(async () => { await work(); return true; });
    public Task<T> Invoke<T>(Func<T> work) => InvokeAsync(() => Task.FromResult(work()));
    public Task Invoke(Action work) => Invoke(() => { work(); return true; });

    /// <summary>
    /// Completes once nothing is queued on the loop, no HTTP request is in flight and nothing has happened for
    /// <paramref name="quietMs"/>; false when that does not happen within <paramref name="timeoutMs"/>.
    /// </summary>
    public async Task<bool> WaitIdle(int quietMs = 150, int timeoutMs = 30000)
    {
        var timeout = Stopwatch.StartNew();
        while (timeout.ElapsedMilliseconds < timeoutMs)
        {
            if (Volatile.Read(ref _pending) == 0 && Volatile.Read(ref _requests) <= 0
                && Stopwatch.GetElapsedTime(Interlocked.Read(ref _lastWork)).TotalMilliseconds >= quietMs)
                return true;
            await Task.Delay(10);
        }
        return false;
    }

    public bool Dispatch(Action action) { Post(_ => action(), null); return true; }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => Dispatch(action));
        return true;
    }

    public IDispatcherTimer CreateTimer() => new LoopTimer(this);
    public IDispatcher GetForCurrentThread() => this;

    public void Dispose()
    {
        _http.Dispose();
        _queue.CompleteAdding();
    }

    /// <summary>
    /// Counts HTTP calls in flight, whole (HttpClient's telemetry spans its handlers, so retries with their pauses
    /// count as one call): WaitIdle waits for the backend's answers.
    /// </summary>
    private sealed class HttpRequests(UiLoop loop) : EventListener
    {
        protected override void OnEventSourceCreated(EventSource source)
        {
            if (source.Name == "System.Net.Http") EnableEvents(source, EventLevel.Informational);
        }

        protected override void OnEventWritten(EventWrittenEventArgs e)
        {
            if (e.EventName == "RequestStart") Interlocked.Increment(ref loop._requests);
            else if (e.EventName == "RequestStop") Interlocked.Decrement(ref loop._requests);
            else return;
            loop.Touch();
        }
    }

    private sealed class LoopTimer(UiLoop loop) : IDispatcherTimer
    {
        private Timer _timer;
        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => _timer != null;
        public event EventHandler Tick;

        public void Start()
        {
            Stop();
            _timer = new Timer(_ => loop.Dispatch(() =>
            {
                if (!IsRunning) return;
                if (!IsRepeating) Stop();
                Tick?.Invoke(this, EventArgs.Empty);
            }), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }
}
