/*
 * Stores a float array as runs of equal values in the parallel arrays Val and Len, and expands
 * them back. Example: {2, 2, 5} encodes to Val {2, 5} and Len {2, 1}.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valvivio.Vallerix
{
    public class RunLengthEncoding
    {
    	public float[] Val;
    	public int[] Len;
    	
    	public static RunLengthEncoding Encode(float[] data)
    	{
    		var pos = 0;
    		var valList = new List<float>();
    		var lenList = new List<int>();
    		// data[0] is read before any length check, so an empty array throws
    		// IndexOutOfRangeException.
    		do
    		{
    			var val = data[pos];
    			var len = 0;
    			// Equals, unlike ==, takes NaN as equal to NaN, so a run of NaN is counted like any
    			// other value.
    			while(pos < data.Length && val.Equals(data[pos]))
    			{
    				pos++;
    				len++;
    			}
    			valList.Add(val);
    			lenList.Add(len);
    		}while(pos!=data.Length);
    		var rle = new RunLengthEncoding();
    		rle.Val = valList.ToArray();
    		rle.Len = lenList.ToArray();
    		return rle;
    	}
    	
    	public float[] Decode()
    	{
    		var newList = new List<float>();
    		var n = Math.Max(Val.Length,Len.Length);
    		for(int i=0;i<n;i++)
    		{
    			for(int j=0;j<Len[i];j++)
    			{
    				newList.Add(Val[i]);
    			}
    		}
    		return newList.ToArray();
    	}
    }
}
