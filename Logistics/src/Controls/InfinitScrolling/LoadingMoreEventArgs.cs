using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui;

namespace Logistics.Controls.InfinitScrolling
{
    /// <summary>
    /// Defines the <see cref="LoadingMoreEventArgs" />
    /// </summary>
    public class LoadingMoreEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingMoreEventArgs"/> class.
        /// </summary>
        /// <param name="isLoadingMore">The isLoadingMore<see cref="bool"/></param>
        public LoadingMoreEventArgs(bool isLoadingMore)
        {
            this.IsLoadingMore = isLoadingMore;
        }

        /// <summary>
        /// Gets a value indicating whether IsLoadingMore
        /// </summary>
        public bool IsLoadingMore { get; }
    }
}
