/*
 * Checks whether a set of indexes lies within the bounds of every dimension of an array, inclusive
 * at both ends.
 */
using System;

namespace Extensions.System.SequentialArray
{
    public static class ArrayExtensions
    {
        public static bool IndexInRange(this Array array, params int[] indexes)
        {
            // One index is read per dimension and any extras are ignored. For a three-element
            // array, index 3 exceeds upper bound 2 and gives false.
            for(int i = 0; i < array.Rank; i++) 
            {
                if(indexes[i] < array.GetLowerBound(i) || indexes[i] > array.GetUpperBound(i))
                    return false;
            }
            return true;
        }
    }
}
