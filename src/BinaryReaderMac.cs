using System;
using System.IO;

/// <summary>
/// Override of the standard BinaryReader. We need to do this for our Mac implementation of the plugin.
/// To learn more about Binary Files and this class: http://forum.unity3d.com/threads/writing-unicode-strings-with-binarywriter-in-c.71604/
/// </summary>
public class BinaryReaderMac : BinaryReader
{
    public BinaryReaderMac(Stream stream) : base(stream) { }
 
    /// <summary>
    /// On Mac, you need to add this function to read the steam header manually. 
    /// </summary>
    public override ushort ReadUInt16()
    {
        byte[] b = ReadBytes( 2 );
        // Swaps the two bytes so a little-endian host reads them big-endian, e.g. bytes 01 02 give
        // 258.
        Array.Reverse( b );
        return BitConverter.ToUInt16( b, 0 );
    }
}
