/*
 * Labels connected groups in the flat float array v, where two entries are linked when one is
 * reached from the other by adding an offset from dir. SearchWholeVolume and StartStandard label
 * every group whose values are at least th: the first uses an explicit stack and a size filter,
 * the second uses the recursive check. The two RegionGrowing methods grow a single group from a
 * seed. Offsets are added without range checks, so every reached address plus each offset must
 * stay inside v.
 */
using System;
using System.Collections.Generic;

namespace Valvivio.Vallerix
{
    class IslandLabeling
    {
        /// <summary>
        /// Next label for StartStandard. It starts at 1 so that 0 can mean unlabelled, and it is
        /// not reset between calls.
        /// </summary>
        private int currentLabel = 1;
        private float[] v;
        private double th;
        private int[] dir;
        private int[] labelmap;
        private int[] countmap;
        private List<int> uncheckedList;
        private int minimumNumberVoxels = 1;
        
        
        public IslandLabeling(float[] volume, double thresh, int[] directions, int min = 1)
        {
            v = volume;
            th = thresh;
            dir = directions;
            minimumNumberVoxels = min;
        }
        /// <summary>
        /// Scans entries in index order and floods each unlabelled entry at or above th with the
        /// next label, so labels follow the index of each group's first entry. Example with dir
        /// {-1,1}, th 3 and v {0,5,5,0,5,0}: labels are {0,1,1,0,2,0} and lens is {0,2,1}. With a
        /// minimum of 2, group 2 is cleared, while lens still reports 1 for it.
        /// </summary>
        public Tuple<int[], int[]> SearchWholeVolume()
        {
            int labelCount = 0;
            labelmap = new int[v.Length];
            countmap = new int[v.Length];
            Stack<int> stack = new Stack<int>();
            for (int i = 0; i < v.Length; i++)
            {
                if (v[i] >= th && labelmap[i] == 0)
                {
                    // Entries are labelled when pushed rather than when popped, so none is pushed
                    // twice.
                    stack.Push(i);
                    labelCount++;
                    labelmap[i] = labelCount;
                    while (stack.Count > 0)
                    {
                        int address = stack.Pop();
                        foreach (var d in dir)
                        {
                            if (v[address + d] >= th && labelmap[address + d] == 0)
                            {
                                labelmap[address + d] = labelCount;
                                stack.Push(address + d);
                            }
                        }
                    }
                }
            }
            var lens = new int[labelCount + 1];
            for (int i = 0; i < labelmap.Length; i++)
            {
                var lab = labelmap[i];
                if (lab > 0) lens[lab]++;
            }
            for (int i = 0; i < labelmap.Length; i++)
            {
                if (lens[labelmap[i]] < minimumNumberVoxels) labelmap[i] = 0;
            }
            return new Tuple<int[], int[]>(labelmap, lens);
        }
        
        /// <summary>
        /// Grows one group from seedAddress over entries exactly equal to oldLabel and writes
        /// newLabel into a fresh map. If the seed differs, the map comes back all zeros. Visited
        /// entries are recognised by a nonzero label, so newLabel must be nonzero.
        /// </summary>
        public int[] RegionGrowingExact(int seedAddress, float oldLabel, int newLabel)
        {
        	labelmap = new int[v.Length];
        	var stack = new Stack<int>();
        	var address = seedAddress;
        	if (v[address] != oldLabel) return labelmap;
        	if (labelmap[address] != 0) return labelmap; 
        	stack.Push(address);
        	labelmap[address] = newLabel;
        	while (stack.Count > 0) {
        		var subAddress = stack.Pop();
        		foreach (var d in dir) {
        			if (v[subAddress + d] == oldLabel && labelmap[subAddress + d] == 0) {
        				labelmap[subAddress + d] = newLabel;
        				stack.Push(subAddress + d);
        			}
        		}
        	}
        	return labelmap;
        }

        /// <summary>
        /// Grows a group as RegionGrowingExact does, but an entry joins when its value lies in the
        /// inclusive range lowerThreshold to upperThreshold. NaN values fail both comparisons and
        /// never join.
        /// </summary>
        public int[] RegionGrowingThreshold(int seedAddress, float lowerThreshold, float upperThreshold, int newLabel)
        {
            labelmap = new int[v.Length];
            var stack = new Stack<int>();
            var address = seedAddress;
            if (!(v[address] >= lowerThreshold && v[address] <= upperThreshold)) return labelmap;
            if (labelmap[address] != 0) return labelmap;
            stack.Push(address);
            labelmap[address] = newLabel;
            while (stack.Count > 0)
            {
                var subAddress = stack.Pop();
                foreach (var d in dir)
                {
                    if ((v[subAddress + d] >= lowerThreshold && v[subAddress + d] <= upperThreshold) && labelmap[subAddress + d] == 0)
                    {
                        labelmap[subAddress + d] = newLabel;
                        stack.Push(subAddress + d);
                    }
                }
            }
            return labelmap;
        }

        /// <summary>
        /// Labels groups through recursive calls to check, with no size filter. After the scan,
        /// currentLabel is one past the last label used, which sizes lens. countmap then gives each
        /// entry the size of its group, and 0 for unlabelled entries because lens[0] stays 0.
        /// </summary>
        public Tuple<int[], int[], int[]> StartStandard()
        {
            labelmap = new int[v.Length];
            countmap = new int[v.Length];
            uncheckedList = new List<int>();

            
            for (int i = 0; i < v.Length; i++)
            {
                if (v[i] >= th && labelmap[i] == 0)
                {
                    labelmap[i] = currentLabel;
                    check(i);
                    currentLabel++;
                }
            }

            var lens = new int[currentLabel];
            for (int i = 0; i < labelmap.Length; i++)
            {
                var lab = labelmap[i];
                if (lab > 0) lens[lab]++;
            }
            for (int i = 0; i < labelmap.Length; i++)
            {
                countmap[i] = lens[labelmap[i]];
            }

            return new Tuple<int[], int[], int[]> (labelmap, countmap, lens);
        }

        /// <summary>
        /// Depth-first flood that marks every unlabelled neighbour at or above th before recursing
        /// into any of them, so a neighbour reached from two sides is queued once. Recursion depth
        /// grows with group size.
        /// </summary>
        private bool check(int i)
        {
            bool found = false;
            var toVisit = new List<int>();
            labelmap[i] = currentLabel;
            foreach (var d in dir)
            {
                if (v[i + d] >= th && labelmap[i + d] == 0)
                {
                    labelmap[i + d] = currentLabel;
                    toVisit.Add(i + d);
                }
            }
            foreach (var s in toVisit)
            {
                check(s);
            }
            return found;                
        }
    }
}
