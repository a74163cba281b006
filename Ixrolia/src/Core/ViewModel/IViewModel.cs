namespace Ixrolia.Core.ViewModel
{
    /// <summary>
    /// Marks the types a page may take as its view model.
    /// </summary>
    public interface IViewModel
    {
        void Init();
    }
}
