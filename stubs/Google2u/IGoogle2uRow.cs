// Stand-in for the Google2u runtime: the interface every generated table row implements.
namespace Google2u
{
    public interface IGoogle2uRow
    {
        string GetStringData(string colID);
    }
}
