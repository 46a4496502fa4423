/*
 * Keeps each DocumentInfo.IsSelected in step with the list view's selection. On attach it finds
 * the SfListView named listView in the SampleView and subscribes to SelectionChanged; each change
 * sets IsSelected true for added items and false for removed ones. Detaching unsubscribes and
 * clears the reference.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.ListView;

namespace SampleBrowser.Maui.ListView.SfListView
{
    public class SfListViewSelectionBehavior : Behavior<SampleView>
    {
        private Syncfusion.Maui.ListView.SfListView? selectionListView;

        private void AssociatedObject_SelectionChanged(object? sender, ItemSelectionChangedEventArgs e)
        {
            if (sender is Syncfusion.Maui.ListView.SfListView listView && listView.BindingContext is ListViewSelectionViewModel viewModel && viewModel.DocumentInfo is not null)
            {
                foreach (var item in e.AddedItems)
                {
                    if (item is DocumentInfo _documentInfo)
                    {
                        // DocumentInfo does not overload ==, so this is a reference match; items
                        // not present in the collection are skipped.
                        var info = viewModel.DocumentInfo.FirstOrDefault(x => x == _documentInfo);

                        if (info is not null)                        
                            info.IsSelected = true;                       
                    }
                }

                // Removals run after additions, so an item listed in both ends up unselected.
                foreach (var item in e.RemovedItems)
                {
                    if (item is DocumentInfo _documentInfo)
                    {
                        var info = viewModel.DocumentInfo.FirstOrDefault(x => x == _documentInfo);

                        if (info is not null)  
                            info.IsSelected = false;
                    }
                }
            }
        }

        protected override void OnAttachedTo(SampleView bindable)
        {
            // If no element has this name, nothing is subscribed and the behavior does nothing.
            selectionListView = bindable.FindByName<Syncfusion.Maui.ListView.SfListView>("listView");
            if (selectionListView is not null)
                selectionListView.SelectionChanged += AssociatedObject_SelectionChanged;
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(SampleView bindable)
        {
            if (selectionListView is not null)
                selectionListView.SelectionChanged -= AssociatedObject_SelectionChanged;
            selectionListView = null;
            base.OnDetachingFrom(bindable);
        }
    }
}
