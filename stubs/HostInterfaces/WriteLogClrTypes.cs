// Stand-in for the logging program's published object model (WriteLogClrTypes).
namespace WriteLogClrTypes
{
    public interface IWriteL
    {
    }

    public interface ISingleEntry
    {
    }
}
