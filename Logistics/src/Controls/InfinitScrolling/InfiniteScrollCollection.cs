/*
 * Keeps a growing observable list that fetches further items on demand. A caller supplies
 * OnLoadMore to fetch the next batch and, optionally, OnCanLoadMore to say when to stop.
 * LoadMoreAsync then appends each fetched item. IsLoadingMore marks a fetch in progress and is
 * announced both as a property change and as the LoadingMore event.
 */
namespace Logistics.Controls.InfinitScrolling;

/// <summary>
/// A list that appends the next page from <see cref="OnLoadMore"/> on each <see cref="LoadMoreAsync"/>
/// while <see cref="OnCanLoadMore"/> allows it.
/// </summary>
public class InfiniteScrollCollection<T> : ObservableCollection<T>, IInfiniteScrollLoader, IInfiniteScrollLoading
{
    private bool _isLoadingMore;

    public InfiniteScrollCollection()
    {
    }

    public InfiniteScrollCollection(IEnumerable<T> collection) : base(collection)
    {
    }

    public Func<Task<IEnumerable<T>>> OnLoadMore { get; set; }

    public Func<bool> OnCanLoadMore { get; set; }

    public event EventHandler<LoadingMoreEventArgs> LoadingMore;

    /// <summary>
    /// With no OnCanLoadMore set, loading is allowed.
    /// </summary>
    public bool CanLoadMore => OnCanLoadMore?.Invoke() ?? true;

    public bool IsLoadingMore
    {
        get => _isLoadingMore;
        private set
        {
            // Nothing is raised when the value does not change, so listeners see each start and
            // each end exactly once.
            if (_isLoadingMore == value)
                return;
            _isLoadingMore = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsLoadingMore)));
            LoadingMore?.Invoke(this, new LoadingMoreEventArgs(value));
        }
    }

    public async Task LoadMoreAsync()
    {
        // A call made while a fetch is running returns at once, so two overlapping calls cannot
        // append the same page twice.
        if (IsLoadingMore || OnLoadMore == null || !CanLoadMore)
            return;
        IsLoadingMore = true;
        try
        {
            // An exception from OnLoadMore propagates to the caller, after the finally block has
            // reset IsLoadingMore.
            var items = await OnLoadMore();
            // A null result appends nothing; each item is added singly, so the list raises one
            // collection change per item.
            if (items != null)
                foreach (var item in items)
                    Add(item);
        }
        finally
        {
            IsLoadingMore = false;
        }
    }
}
