/*
 * Stores items in a fixed-size circular array: Write fills the slot at WriteIndex and Read takes
 * the slot at ReadIndex, each advancing its index modulo SIZE. One slot always stays empty so that
 * equal indices mean empty, which caps the buffer at SIZE - 1 items.
 */
using System;

namespace Bravevia.Wood.UI.Controls
{
    public class RingBuffer<Type>
    {
        protected volatile int WriteIndex;
        protected volatile int ReadIndex;
        protected Type[] Data;
        private int Threshold;
        protected int SIZE;
        public RingBuffer(int size)
        {
            WriteIndex = 0;
            ReadIndex = 0;
            // Default threshold is one eighth of the size, rounded down.
            Threshold = size / 8;
            SIZE = size;
            Data = new Type[size];
        }
        public bool IsEmpty()
        {
            return WriteIndex == ReadIndex;
        }
        public bool SetThreshold(int threshold)
        {
            if (threshold > SIZE) return false;
            else
            {
                Threshold = threshold;
                return true;

            }
        }
        public bool HasUpThresdhold()
        {
            // SIZE - GetFree() equals GetCount() + 1, so this is true once the count reaches
            // Threshold.
            if (SIZE - GetFree() > Threshold) return true;
            else return false;

        }
        public bool IsFull()
        {
            return (WriteIndex - ReadIndex + SIZE) % SIZE == SIZE - 1;
        }
        public int GetFree()
        {
            // With SIZE 8, ReadIndex 0 and WriteIndex 3, (0 - 3 - 1 + 8) % 8 gives 4 free, and
            // GetCount gives 8 - 1 - 4 = 3.
            return (ReadIndex - WriteIndex - 1 + SIZE) % SIZE;
        }
        public int GetCount()
        {
            return SIZE - 1 - GetFree();
        }
        public bool Read(ref Type pT_)
        {
            // When the buffer is empty, pT_ keeps its previous value.
            if (IsEmpty()) return false;
            else
            {
                pT_ = Data[ReadIndex];
                ReadIndex = (ReadIndex + 1) % SIZE;
                return true;
            }
        }
        public bool Write(Type pT)
        {
            if (IsFull())
            {
                Bravevia.Phoenix.LogService.Log.Error(
                    Bravevia.Phoenix.Localization.Localizer.LS("MultiBlowExtend.BufferFull", "四方吹气：环形缓冲区满"));
                return false;
            }
            else
            {
                Data[WriteIndex] = pT;
                WriteIndex = (WriteIndex + 1) % SIZE;
                return true;
            }
        }



        public void Reset()
        {
            // Drops unread items without clearing Data.
            ReadIndex = WriteIndex;
        }
    }
}
