


/*
 * Builds the bindable collections behind several views: message toggles from
 * Messages._activationStrings, assembly choices from a directory's metadata, conversion history
 * rows from History, and custom string replacements from SettingsFile. Each view model fills its
 * collection once, in its constructor, and later changes to the data sources are not picked up.
 * Item classes hold read-only display values, and message and assembly items also carry a settable
 * _selected flag that a bound control can write back. The DynamicDependency attributes keep every
 * member of the item types through trimming, since those members may be reached only through
 * binding.
 */
namespace AvaloniaMVVM.ViewModels;

public class ViewModelBase
{
}

public class MessageActivationViewModel : ViewModelBase
{ // start of class MessageActivationViewModel
    /// <summary>
    /// Holds one entry per activation string, sorted by its text, so the view shows messages
    /// alphabetically and not in dictionary order.
    /// </summary>
    public System.Collections.ObjectModel.ObservableCollection<SingleMessage> _messages
    {
        get;
    }
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.All, typeof(SingleMessage))]
    public MessageActivationViewModel()
    {
        System.Collections.Generic.List<SingleMessage> messageList = new System.Collections.Generic.List<SingleMessage>();
        // Each key becomes an item whose initial selection comes from Messages.IsActivated for
        // that key.
        foreach (var kvp in Messages._activationStrings)
        {
            messageList.Add(new SingleMessage(kvp.Key, kvp.Value.ToString(), Messages.IsActivated(kvp.Key)));
        }
        // Sorting happens on the plain list because ObservableCollection has no sort. CompareTo is
        // culture-aware, so "apple" and "Banana" sort by letter rather than by character code.
        messageList.Sort((x, y) => x._text.CompareTo(y._text));
        _messages = new System.Collections.ObjectModel.ObservableCollection<SingleMessage>(messageList);
    }
} // end of class MessageActivationViewModel


public class SingleMessage
{
    public Messages._messageEnum _messageEnum
    {
        get;
    }
    public string _text
    {
        get;
    }
    /// <summary>
    /// Only this property has a setter, so a two-way binding can toggle it while the enum and text
    /// stay fixed.
    /// </summary>
    public bool _selected
    {
        get;
        set;
    }
    public SingleMessage(Messages._messageEnum messageEnum, string text, bool selected)
    {
        _messageEnum = messageEnum;
        _text = text;
        _selected = selected;
    }
}

public class SnippetAndFolderDotNetCoreSelectedAssembliesViewModel : ViewModelBase
{ // start of class SnippetAndFolderDotNetCoreSelectedAssembliesViewModel

    public System.Collections.ObjectModel.ObservableCollection<NETAssembly> _assemblies
    {
        get;
    }
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.All, typeof(NETAssembly))]
    public SnippetAndFolderDotNetCoreSelectedAssembliesViewModel(SnippetAndFolderDotNetCoreAssembliesWindow.SnippetAndFolderDotNetCoreAssembliesData assembliesData)
    { // start of constructor: SnippetAndFolderDotNetCoreSelectedAssembliesViewModel

        _assemblies = new System.Collections.ObjectModel.ObservableCollection<NETAssembly>();

        // A null result leaves _assemblies empty but non-null, so bindings still get a collection.
        System.Collections.Generic.IReadOnlyList<string> assemblyNames = Metadata.LoadMetadataForAssembliesInDirectory(assembliesData._directory);
        if (assemblyNames == null)
        {
            return;
        }
        foreach (var name in assemblyNames)
        {
            // An assembly starts selected only if its name is found, by exact match, in the
            // previously chosen set.
            _assemblies.Add(new NETAssembly(name, assembliesData._assemblies.Contains(name)));
        }
    }

} // end of class SnippetAndFolderDotNetCoreSelectedAssembliesViewModel


public class NETAssembly
{    
    public string _name
    {
        get;
    }
    public bool _selected
    {
        get;
        set;
    }
    public NETAssembly(string name, bool selected)
    { 
        _name = name;
        _selected = selected;
    }
}

public class MainWindowHistoryViewModel : ViewModelBase
{ // start of class MainWindowHistoryViewModel

    public System.Collections.ObjectModel.ObservableCollection<HistoryItem> _historyItemList
    {
        get;
    }

    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.All, typeof(HistoryItem))]
    public MainWindowHistoryViewModel()
    {
        _historyItemList = new System.Collections.ObjectModel.ObservableCollection<HistoryItem>();

        // Each row is read by position as source, target, date and messages; a row with fewer than
        // four entries throws IndexOutOfRangeException.
        foreach (string[] historyItem in History.HistoryItemsFromDatabase)
        { // start of foreach on: historyItem
            HistoryItem hist = new HistoryItem(historyItem[0], historyItem[1], historyItem[2], historyItem[3]);
            _historyItemList.Add(hist);
        } // end of foreach on: historyItem
    }
    

} // end of class MainWindowHistoryViewModel

public class HistoryItem
{ // start of class HistoryItem
    public string _sourceLocation
    {
        get;
    }
    public string _targetLocation
    {
        get;
    }
    public string _dateConverted
    {
        get;
    }
    public string _originalMessages
    {
        get;
    }
    public HistoryItem(string sourceLocation, string targetLocation, string dateConverted, string originalMessages)
    { 
        _sourceLocation = sourceLocation;
        _targetLocation = targetLocation;
        _dateConverted = dateConverted;
        _originalMessages = originalMessages;
    }
} // end of class HistoryItem

public class CustomStringReplacementsViewModel : ViewModelBase
{ // start of class CustomStringReplacementsViewModel

    public System.Collections.ObjectModel.ObservableCollection<StringReplacement> _stringReplacementList
    {
        get;
    }
    public CustomStringReplacementsViewModel()
    {
        // The constructor copies the current list's elements into a new collection, so adding or
        // removing entries here leaves SettingsFile.CustomStringReplacementList unchanged; the
        // elements themselves are shared, not cloned.
        _stringReplacementList = new System.Collections.ObjectModel.ObservableCollection<StringReplacement>(SettingsFile.CustomStringReplacementList);
    }
} // end of class CustomStringReplacementsViewModel
