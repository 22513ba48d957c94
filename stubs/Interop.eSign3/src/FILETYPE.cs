// Stand-in for the COM interop assembly of the signature pad's capture control (Interop.eSign3):
// the image file types its SaveToFile writes, the only type of it that the program uses.
namespace eSign3
{
    public enum FILETYPE
    {
        bmp = 0,
        jpeg = 1
    }
}
