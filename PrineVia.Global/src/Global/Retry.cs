using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace PrineVia.Global
{
  public static class Retry
  {
    /// <summary>
    /// retries a function max retryCount times
    /// </summary>
    /// <param name="action">den durchzuführenden code</param>
    /// <param name="retryInterval">wartezeit zwischen versuch</param>
    /// <param name="maxAttemptCount">maximale versuche</param>
    public static void Do(Action action, TimeSpan retryInterval, int maxAttemptCount = 3)
    {
      Do<object>(() =>
      {
        action();
        return null;
      }, retryInterval, maxAttemptCount);
    }

    /// <summary>
    /// retries a function max retryCount times
    /// </summary>
    /// <param name="action">den durchzuführenden code</param>
    /// <param name="retryInterval">wartezeit zwischen versuch</param>
    /// <param name="maxAttemptCount">maximale versuche</param>
    public static async Task DoAsync(Func<Task> action, TimeSpan retryInterval, int maxAttemptCount = 3)
    {
      await DoAsync(async () =>
      {
        await action().ConfigureAwait(false);
        return Task.FromResult<object>(null);
      }, retryInterval, maxAttemptCount).ConfigureAwait(false);
    }

    /// <summary>
    /// retries a function max retryCount times
    /// </summary>
    /// <typeparam name="T">return type</typeparam>
    /// <param name="action">den durchzuführenden code</param>
    /// <param name="retryInterval">wartezeit zwischen versuch</param>
    /// <param name="maxAttemptCount">maximale versuche</param>
    public static T Do<T>(
        Func<T> action,
        TimeSpan retryInterval,
        int maxAttemptCount = 3)
    {
      var exceptions = new List<Exception>();

      for (int attempted = 0; attempted < maxAttemptCount; attempted++)
      {
        try
        {
          if (attempted > 0)
          {
            System.Threading.Thread.Sleep(retryInterval);
          }

          return action();
        }
        catch (Exception ex)
        {
          exceptions.Add(ex);
        }
      }
      throw new AggregateException(exceptions);
    }

    /// <summary>
    /// retries a async function max retryCount times
    /// </summary>
    /// <typeparam name="T">return type</typeparam>
    /// <param name="action">den durchzuführenden code</param>
    /// <param name="retryInterval">wartezeit zwischen versuch</param>
    /// <param name="maxAttemptCount">maximale versuche</param>
    public static async Task<T> DoAsync<T>(
        Func<Task<T>> action,
        TimeSpan retryInterval,
        int maxAttemptCount = 3)
    {
      var exceptions = new List<Exception>();

      for (int attempted = 0; attempted < maxAttemptCount; attempted++)
      {
        try
        {
          if (attempted > 0)
          {
            await Task.Delay(retryInterval).ConfigureAwait(false);
          }

          return await action().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
          exceptions.Add(ex);
        }
      }
      throw new AggregateException(exceptions);
    }
  }
}
