/*
 * Describes background work items, each covering one block of a volume, from corner x, y, z with
 * extents nx, ny, nz, and carrying a status the owner can poll. A caller fills the fields and
 * calls Do. CbfTaskItem computes its block, then writes the results into shared product files,
 * with file work serialised across all its instances.
 */
using System;
using System.Threading;

namespace Valvivio.Vallerix
{
    public abstract class TaskItem
    {
        public int x, y, z, nx, ny, nz;
        public string Name = "";
        public string Worker = "";

        public string ProductFile = "";
        public DateTime StartTime = new DateTime(1999, 12, 31);
        public DateTime EndTime = new DateTime(1999, 12, 31);

        public TaskItem() { }

        public enum TaskStatus { Pending, Active, Complete };
        private TaskStatus status;
        public TaskStatus Status
        {
            get { return status; }
            set
            {
                // StatusChanged is raised only when the status really changes, and the setter
                // never clears it, so the reader must reset it.
                if (value != status)
                {
                    StatusChanged = true;
                }
                status = value;
            }
        }
        public bool StatusChanged = false;

        public abstract void Do();
    }

    public class CbfTaskItem : TaskItem
    {
        public double[] BloodCo2;
        public double[] BloodCo2Times;
        public Volume Cbv;
        public Volume Co2;
        
        public CbfTaskItem() : base() { }

        public override void Do()
        {
            var calculator = new CalcCbf();
            calculator.CO2Matrix = Co2;
            calculator.CbvMatrix = Cbv;
            calculator.Times = this.BloodCo2Times;
            calculator.BloodData = this.BloodCo2;

            // Calculate runs outside the lock, so items on different threads compute in parallel
            // and queue only for file access.
            var ret = calculator.Calculate(this.x, this.nx, this.y, this.ny, this.z, this.nz);

            string filename = this.ProductFile;

            // One worker at a time loads, fills and saves the shared product files.
            Monitor.Enter(fileLock);
            try
            {
                // CBF 保存
                var map = new Volume(filename, 0);
                int q = 0;
                // q walks the results x fastest, then y, then z, which must match Calculate's
                // output order; CBF values are scaled by 100, P values are written as they are.
                for (int k = z; k < z + nz; k++)
                {
                    for (int j = y; j < y + ny; j++)
                    {
                        for (int i = x; i < x + nx; i++)
                        {
                            map.SetVal(i, j, k, 0, (float)(ret[0][q] * 100));
                            q++;
                        }
                    }
                }
                map.SaveTVD(filename, false);

                // P 保存
                map = new Volume(filename + "_P", 0);
                q = 0;
                for (int k = z; k < z + nz; k++)
                {
                    for (int j = y; j < y + ny; j++)
                    {
                        for (int i = x; i < x + nx; i++)
                        {
                            map.SetVal(i, j, k, 0, (float)ret[1][q]);
                            q++;
                        }
                    }
                }
                map.SaveTVD(filename + "_P", false);
            }
            catch (Exception ex)
            {
                PRAMain.Report(Name + " failed: " + ex.Message);
            }
            finally
            {
                Monitor.Exit(fileLock);
            }
        }

        /// <summary>
        /// Static, so one lock covers every CbfTaskItem: one item's save is never overwritten by
        /// another item that loaded the file earlier. On an exception the item's Name is reported
        /// and the lock is still released.
        /// </summary>
        static readonly object fileLock = new object();
    }

    public class FmzTaskItem : TaskItem
    {
        public Volume Fmz;

        public FmzTaskItem() : base() { }
        public override void Do()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
