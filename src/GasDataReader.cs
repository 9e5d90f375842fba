/*
 * Parses a sectioned text file of gas measurements. Read loads every line into memory, records the
 * file's directory, then runs each section parser in turn. Each parser uses search to find a
 * bracketed header line and reads the line or lines after it. Most sections hold a single number,
 * the [CO2] section holds a two-column table of time and count, and the three file sections hold
 * names that the properties later join to the directory. The properties only expose the parsed
 * values, so they have meaning only after Read.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Valvivio.Vallerix
{
    class GasDataReader
    {
        string path;
        double m_co;

        List<double> m_co2time;
        List<double> m_co2count;
        double m_o2;
        string m_coFile;
        string m_co2File;
        string m_o2File;
        double m_calibFac;
        double m_hb;

        double m_so2;

        List<string> lines;

        public GasDataReader()
        {

        }
        public void Read(string filename)
        {
            lines = new List<string>();
            using (StreamReader sr = new StreamReader(filename))
            {
                while (sr.EndOfStream == false)
                {
                    lines.Add(sr.ReadLine());
                }
            }
            // Stored as an absolute directory, so the file-name properties resolve relative to the
            // data file rather than the working directory.
            path = Path.GetDirectoryName(Path.GetFullPath(filename));
            GetCo();
            GetCo2();
            GetO2();
            GetFiles();
            GetCalib();
            GetHb();
            GetSo2();
        }
        private void GetCo()
        {
            int startPoint = search("[CO]");
            m_co = Double.Parse(lines[startPoint]);
        }
        private void GetCo2()
        {
            int startPoint = search("[CO2]");
            m_co2count = new List<double>();
            m_co2time = new List<double>();
            // A (0, 0) point is placed before the rows from the file, so both lists are one entry
            // longer than the table.
            m_co2count.Add(0);
            m_co2time.Add(0);
            // Rows are read until the first blank line. The table needs such a line before the end
            // of the list; without it, indexing runs past the last line and throws.
            while (lines[startPoint].Trim()!="")
            {
                string row = lines[startPoint].Replace('\t', ' ').Trim();
                // Each pass halves every run of spaces, so ten passes collapse any run of up to
                // 1024. For example, '0.5\t\t  120' becomes four spaces, then two, then one, and
                // splits into 0.5 and 120.
                for (int i = 0; i < 10; i++)
                {
                    row = row.Replace("  ", " ");
                }
                string[] fields = row.Split(' ');
                m_co2time.Add(Double.Parse(fields[0]));
                m_co2count.Add(Double.Parse(fields[1]));
                startPoint++;
            }
        }
        private void GetO2()
        {
            int startPoint = search("[O2]");
            m_o2 = Double.Parse(lines[startPoint]);
        }

        private void GetFiles()
        {
            int startPoint = search("[COfile]");
            m_coFile = lines[startPoint];
            startPoint = search("[CO2file]");
            m_co2File = lines[startPoint];
            startPoint = search("[O2file]");
            m_o2File = lines[startPoint];
        }
        private void GetCalib()
        {
            int startPoint = search("[calib fac]");
            m_calibFac = Double.Parse(lines[startPoint]);
        }
        private void GetHb()
        {
            int startPoint = search("[Hb]");
            m_hb = Double.Parse(lines[startPoint]);
        }
        private void GetSo2()
        {
            int startPoint = search("[SO2 %]");
            m_so2 = Double.Parse(lines[startPoint]);
        }
        private int search(string header)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i] == header)
                {
                    // Returns the index of the line after the header. The header must match the
                    // whole line exactly, including case and any surrounding spaces.
                    return i + 1;
                }
            }
            // A missing header yields 0, so the caller parses the file's first line instead.
            return 0;
        }

        public string Directory
        {
            get { return path; }
        }

        public double CO
        {
            get { return m_co; }
        }

        public double[] CO2count
        {
            get { return m_co2count.ToArray(); }
        }

        public double[] CO2time
        {
            get { return m_co2time.ToArray(); }
        }

        public double O2
        {
            get { return m_o2; }
        }

        public string COFile
        {
            get
            {
                return path + @"\" + m_coFile;
            }
        }

        public string CO2File
        {
            get
            {
                return path + @"\" + m_co2File;
            }
        }

        public string O2File
        {
            get
            {
                return path + @"\" + m_o2File;
            }
        }

        public double CalibFac
        {
            get { return m_calibFac; }
        }

        public double SO2
        {
            get { return m_so2; }
        }

        public double Hb
        {
            get { return m_hb; }
        }

    }
}
