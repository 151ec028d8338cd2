// Stand-in for the maker's framework (Library): the CRC-32 checksum that keys a product pool entry (System.IO.Hashing).
using System.IO.Hashing;

namespace Library
{
    public class CRC32
    {
        private readonly Crc32 hash = new Crc32();
        public uint CRC;

        public void Start()
        {
            hash.Reset();
            CRC = 0;
        }

        public void DoData(byte[] data)
        {
            hash.Append(data);
        }

        public void Stop()
        {
            CRC = hash.GetCurrentHashAsUInt32();
        }
    }
}
