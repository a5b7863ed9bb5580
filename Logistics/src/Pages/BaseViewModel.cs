using System;
using System.Linq;
using System.Threading.Tasks;
using BarcodeScanner.Mobile;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using PrineVia.Global;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using Microsoft.Maui.ApplicationModel;
using System.Threading.Channels;

namespace Logistics.Pages;

/// <summary>
/// Serves as the base view model for the application, providing common functionality and state management
/// required by derived view models. This class facilitates data refresh, activity indicator control, and
/// initialization logic, and is intended to be inherited for specific page or feature implementations.
/// </summary>
/// <remarks>
/// The <see cref="BaseViewModel"/> class exposes standardized commands and properties to coordinate refresh
/// operations, manage UI states (such as busy or refreshing), and support initialization for a page.
/// Derived types should override the provided methods to supply feature-specific behaviors while leveraging
/// the established app-wide patterns. This approach promotes consistency and reduces boilerplate in the view
/// model layer.
/// </remarks>
public partial class BaseViewModel(
    FlurlBrabevoClient flurlClientBrabevo,
    FlurlSapClient flurlClientSap,
    ITranslator translator,
    IBarcodeService barcodeService) : ObservableObject
{
    [ObservableProperty]
    public bool isBusy;

    [ObservableProperty]
    public bool isRefreshing;

    [ObservableProperty]
    public bool isDrawerOpen;

    public FlurlBrabevoClient FlurlBrabevoClient { get; } = flurlClientBrabevo;
    public FlurlSapClient FlurlSapClient { get; } = flurlClientSap;
    public ITranslator Translator { get; } = translator;
    public IBarcodeService Scanner { get; } = barcodeService;

    /// <summary>
    /// Provides a command that navigates to the previous page or view in the navigation stack.
    /// </summary>
    /// <remarks>
    /// The command executes the back navigation logic asynchronously when triggered. 
    /// This property is typically used with UI elements such as back buttons to enable navigation in a consistent manner across the application.
    /// </remarks>
    public Command BackCommand => new(async (_) =>
    {
        await GoBackInvoked();
    });

    /// <summary>
    /// Gets a command that triggers a refresh operation using the specified origin behavior.
    /// </summary>
    /// <remarks>
    /// The command executes the refresh logic asynchronously and determines how the refresh is triggered based on the provided parameter.
    /// If no parameter is specified, the default behavior is applied.
    /// </remarks>
    public Command RefreshCommand => new(async (parameter) =>
    {
        // A null or non-OriginEnum parameter, such as a plain pull gesture, is treated as Pull.
        OriginEnum origin = parameter is OriginEnum originEnum ? originEnum : OriginEnum.Pull;
        await RefreshInvoked(origin);
    });

    /// <summary>
    /// Handles the logic to execute when a 'go back' action is triggered, such as when navigating to a previous page or view.
    /// </summary>
    /// <remarks>
    /// This method provides a virtual implementation of back navigation logic, returning a completed task by default.
    /// Derived classes can override this method to customize the behavior when the user initiates a back operation,
    /// such as cleaning up resources, performing validation, or managing the navigation state.
    /// </remarks>
    protected virtual Task GoBackInvoked()
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Handles logic for when a data refresh is triggered, setting busy and refreshing flags appropriately while updating data based on the provided origin.
    /// </summary>
    /// <param name="origin">Indicates the source or context of the refresh request, such as a pull-to-refresh gesture or initial data load.</param>
    /// <remarks>
    /// It sets both <see cref="IsBusy"/> and <see cref="IsRefreshing"/> to <c>true</c> to provide visual cues to the user during the refresh operation.
    /// Upon completion, the method resets these flags to <c>false</c>.
    /// </remarks>
    private async Task RefreshInvoked(OriginEnum origin)
    {
        // Exceptions from RefreshData are logged, not rethrown, and the finally always clears both
        // flags.
        try
        {
            IsBusy = true;
            IsRefreshing = true;

            await RefreshData(origin);

            IsRefreshing = false;
            IsBusy = false;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
        }
        finally
        {
            IsRefreshing = false;
            IsBusy = false;
            await Task.CompletedTask;
        }
    }

    /// <summary>
    /// Makes the activity indicator visible in the UI.
    /// </summary>
    protected void TurnOnActivityIndicator() => IsBusy = true;

    /// <summary>
    /// Hides the activity indicator in the UI.
    /// </summary>
    protected void TurnOffActivityIndicator() => IsBusy = false;

    /// <summary>
    /// Performs initialization when the page or view becomes active.
    /// </summary>
    /// <remarks>
    /// This method skips initialization while the app is suspended or has no internet access; otherwise it triggers
    /// the initial data refresh using <see cref="RefreshData"/> and marks the view model as initialized.
    /// </remarks>
    public async Task Init()
    {
        // Returning early leaves IsInitialized false, so a later call tries the first refresh
        // again.
        if (App.IsSuspended)
            return;

        if (Connectivity.NetworkAccess != NetworkAccess.Internet)
        {
            return;
        }

        await RefreshData(OriginEnum.FirstVisit);
        // Set only after RefreshData completes; if it throws, the exception reaches the caller and
        // this stays false.
        IsInitialized = true;
        return;
    }

    /// <summary>
    /// Overrides get FirstVisit from Init and Pull or the command parameter from RefreshCommand.
    /// </summary>
    protected virtual async Task RefreshData(OriginEnum origin)
    {
        await Task.CompletedTask;
    }

    /// <summary>
    /// Handles logic to execute when the page or view becomes visible (appears) to the user.
    /// </summary>
    /// <remarks>
    /// Registers for barcode scan messages only while the view is visible.
    /// </remarks>
    public virtual async Task ViewIsAppearing()
    {
        try
        {
            StartScanConsumer();
            // Reset drops every recipient on the default messenger, not just this one, so only the
            // most recently appearing view model receives scans.
            WeakReferenceMessenger.Default.Reset();
            WeakReferenceMessenger.Default.Register<ScanningMessage>(this, async (_, m) =>
            {
                try
                {
                    var barcode = m.Value.Barcode;

                    // A scan with no raw value is never queued and only clears the busy flag.
                    if (barcode.RawValue.HasNoValue())
                    {
                        IsBusy = false;
                        return;
                    }

                    // Wait for room if the queue is full
                    if (!_scanChannel.Writer.TryWrite(barcode))
                        await _scanChannel.Writer.WriteAsync(barcode);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
            });
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
        }

        await Task.CompletedTask;
    }

    /// <summary>
    /// Handles logic to execute when the page or view closes or disappears from the screen.
    /// </summary>
    /// <remarks>
    /// This method is called when navigating away from the current page or closing it, providing an opportunity to release resources or unsubscribe from event handlers.
    /// </remarks>
    public virtual async Task ViewIsDisappearing()
    {
        StopScanConsumer();
        IsBusy = false;
        IsRefreshing = false;
        IsDrawerOpen = false;

        await Task.CompletedTask;
    }



    protected bool IsInitialized { get; private set; } = false;

    /// <summary>
    /// Holds up to 200 unprocessed scans. The 201st makes TryWrite fail, and the handler then waits
    /// in WriteAsync until the consumer reads one. The channel outlives the consumer, so scans
    /// still queued when the view disappears are handled after it appears again.
    /// </summary>
    private readonly Channel<BarcodeResult> _scanChannel = System.Threading.Channels.Channel.CreateBounded<BarcodeResult>(new BoundedChannelOptions(200)
    {
        SingleWriter = false,   // Multiple senders may write
        SingleReader = true,    // Only one consumer loop
        FullMode = BoundedChannelFullMode.Wait // Backpressure: wait when queue is full
    });
    private CancellationTokenSource? _scanCts;
    private Task? _scanConsumerTask;

    #region SCAN ASYNC CONSUMER

    // Call this once when you start receiving scans
    private void StartScanConsumer()
    {
        // Prevent multiple consumers
        if (_scanConsumerTask is { IsCompleted: false })
            return;

        // A cancelled source cannot be reused, so any earlier one is cancelled and a fresh source
        // is created.
        _scanCts?.Cancel();
        _scanCts = new CancellationTokenSource();

        // Stays true for the consumer loop's lifetime and is cleared in that loop's finally.
        IsRefreshing = true;
        _scanConsumerTask = ConsumeScansAsync(_scanCts.Token);
    }

    // Call this when leaving the page/VM
    private void StopScanConsumer()
    {
        try
        {
            // Cancelling only ends the reading loop; queued barcodes stay in the channel.
            _scanCts?.Cancel();
        }
        catch
        {
            // ignored
        }
    }

    private async Task ConsumeScansAsync(CancellationToken ct)
    {
        try
        {
            // Cancelling the token makes ReadAllAsync throw OperationCanceledException, which ends
            // the loop below.
            await foreach (var barcode in _scanChannel.Reader.ReadAllAsync(ct))
            {
                try
                {
                    IsBusy = true;
                    // Strips scanner line endings in place, so "ABC\r\n" becomes "ABC"; a null
                    // value stays null.
                    barcode.DisplayValue = barcode.DisplayValue?.ReplaceLineEndings(string.Empty)!;
                    barcode.RawValue = barcode.RawValue?.ReplaceLineEndings(string.Empty)!;

                    // The handler is awaited, so the next scan is not dequeued until this one
                    // finishes on the main thread.
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        await ScanReceived(barcode);
                    });
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
                finally
                {
                    // Cleared even when ScanReceived throws, so one failed scan does not leave the
                    // page busy.
                    IsBusy = false;
                }
            }
        }
        catch (OperationCanceledException)
        {
            // expected on shutdown
        }
        finally
        {
            IsRefreshing = false;
        }
    }

    /// <summary>
    /// Called on the main thread, one scan at a time, with a non-empty raw value and no line
    /// endings.
    /// </summary>
    protected virtual async Task ScanReceived(BarcodeResult barcode)
    {
        await Task.CompletedTask;
    }

    #endregion
}
