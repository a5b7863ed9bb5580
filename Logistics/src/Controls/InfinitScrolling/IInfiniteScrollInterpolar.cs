/*
 * Splits infinite scrolling into three roles: deciding from the current item when to load, loading
 * more when allowed, and reporting loading.
 */
namespace Logistics.Controls.InfinitScrolling;

public interface IInfiniteScrollDetector
{
    bool ShouldLoadMore(object currentItem);
}

public interface IInfiniteScrollLoader
{
    bool CanLoadMore { get; }
    Task LoadMoreAsync();
}

public interface IInfiniteScrollLoading
{
    bool IsLoadingMore { get; }
    event EventHandler<LoadingMoreEventArgs> LoadingMore;
}
