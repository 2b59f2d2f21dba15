/*
 * Contracts for the editor's tree model. Each node reports its parent branch, its kind, an
 * optional data type, its name and value with validity flags and messages, its edit commands and a
 * change status. Branch nodes expose their children, their expansion state and a way to raise
 * property change notifications.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ModEditor.AddIn
{
    /// <summary>
    /// model interface
    /// </summary>
    public interface IModModel
    {
        /// <summary>
        /// Gets the parent model.
        /// </summary>
        IModBranchNode Parent { get; }
        ModType ModType { get; }
        /// <summary>
        /// Nullable, so a node may have no data type.
        /// </summary>
        DataType? DataType { get; }

        string Value { get; }
        bool ValueIsValid { get; }
        string ValueInvalidMessage { get; }

        string Name { get; }
        bool NameIsValid { get; }
        string NameInvalidMessage { get; }

        /// <summary>
        /// Returns whether the text is valid and passes any message back through the ref argument.
        /// </summary>
        bool CheckValueIsValid(string value, ref string message);
        bool CheckNameIsValid(string name, ref string message);
        ICommand OnEditBeginCommand { get; }
        ICommand OnEditorEndCommand { get; }
        object MainViewModel { get; set; }

        ObjStatus Status { get; set; }
    }

    public enum ModType
    {
        Mod = 0,
        Member = 1,
        Items = 2
    }

    public enum DataType
    {
        Double = 0,
        Int = 1,
        Boolean = 2,
        Bool = 3,
        String = 4,
        Item = 5,
        Index = 6
    }

    /// <summary>
    /// Tracks whether a node is unchanged, newly added, modified or marked for deletion.
    /// </summary>
    public enum ObjStatus
    {
        Normal = 0,
        Add = 1,
        Modify = 2,
        Delete = 3
    }

    /// <summary>
    /// branch node model interface
    /// </summary>
    public interface IModBranchNode
    {
        ObservableCollection<IModModel> Children { get; }
        bool HasItems { get; }
        bool IsExpanded { get; set; }

        /// <summary>
        /// send property change event message
        /// </summary>
        /// <param name="name">scheme node model property name</param>
        void OnPropertyChanged(string name);
    }
}
