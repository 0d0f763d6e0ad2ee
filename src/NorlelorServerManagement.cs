/*
 * Declares an empty public class with no members.
 */
namespace ScannerLibrary
{
    public class NorlelorServerManagement
    {

        
    }
}
