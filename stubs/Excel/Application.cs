// Stand-in for Microsoft Excel and its interop assembly Microsoft.Office.Interop.Excel, which no package
// registry serves. It holds only the members PCLink7 calls.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
    }
}
