/*
 * Scores how well two volumes line up: it samples voxels of A, finds the matching point in B, and
 * builds joint and single intensity histograms from which entropies are computed. Both methods
 * return (H(A)+H(B))/H(A,B). This is 1 when the binned intensities are independent and rises as
 * each becomes more predictable from the other. calcFast uses more bins and samples every fourth
 * voxel along each axis.
 */
using System;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
	class MutualInformation
	{
		public static double calcStandard(Volume A, Volume B)
		{
			int nBin = 32;

			// Bin width is the volume's maximum divided by nBin; e.g. a maximum of 1000 gives
			// 31.25, so 500 lands in bin 16 and 1000 in bin 32, which the clamp below moves to 31.
			float ratioA = A.GetMaxVal() / ((float)nBin);
			float ratioB = B.GetMaxVal() / ((float)nBin);

			int[] JH = new int[nBin * nBin];
			int[] AH = new int[nBin];
			int[] BH = new int[nBin];

			// Maps A's origin and unit steps into B's matrix coordinates once. Each sample
			// position is then B000 + x·Bdx + y·Bdy + z·Bdz, which equals converting every voxel
			// only when both coordinate conversions are affine.
			D3 B000 = B.ToMatrixCoord(A.ToRealCoord(new D3(0, 0, 0)));
			D3 Bdx = B.ToMatrixCoord(A.ToRealCoord(new D3(1, 0, 0))) - B000;
			D3 Bdy = B.ToMatrixCoord(A.ToRealCoord(new D3(0, 1, 0))) - B000;
			D3 Bdz = B.ToMatrixCoord(A.ToRealCoord(new D3(0, 0, 1))) - B000;
			// tdiv is the sampling stride along every axis; 1 visits every voxel of A.
			int tdiv = 1;
			int n = 0;

			int z = 0;
			while (z < A.Nz)
			{
				int y = 0;
				while (y < A.Ny)
				{
					int x = 0;
					while (x < A.Nx)
					{
						int indexA = (int)(A.GetVal(x, y, z, 0) / ratioA);
						D3 tpos = B000 + Bdx * x + Bdy * y + Bdz * z;//t*(x,y,z)
						int indexB = (int)(B.CalcBilinearFastest(tpos.X, tpos.Y, tpos.Z, 0) / ratioB);

						// Negative values go to bin 0, and a value equal to the maximum goes to
						// the top bin.
						if (indexA < 0) indexA = 0;
						if (indexB < 0) indexB = 0;
						if (indexA == nBin) indexA--;
						if (indexB == nBin) indexB--;

						// Joint bins are indexed i + j·nBin, with i from A and j from B; n counts
						// sampled voxels and serves as the common denominator.
						JH[indexA + indexB * nBin]++;
						AH[indexA]++;
						BH[indexB]++;
						n++;

						x += tdiv;
					}
					y += tdiv;
				}
				z += tdiv;
			}

			// Entropies are in bits; empty bins are skipped because p·log p tends to 0.
			double H = 0;
			for (int j = 0; j < nBin; j++)
			{
				for (int i = 0; i < nBin; i++)
				{
					if (AH[i] == 0 || BH[j] == 0 || JH[i + j * nBin] == 0) continue;

					// Probabilities are divided by the number of sampled voxels, n.
					double p = ((double)JH[i + j * nBin]) / n;
					H -= p * Math.Log(p, 2.0);
				}
			}

			double HA = 0, HB = 0;
			for (int i = 0; i < nBin; i++)
			{
				if (AH[i] != 0)
				{
					double pA = (double)(AH[i]) / n;
					HA -= pA * Math.Log(pA, 2.0);
				}
				if (BH[i] != 0)
				{
					double pB = (double)(BH[i]) / n;
					HB -= pB * Math.Log(pB, 2.0);
				}
			}
			// If every sample falls into one joint bin, all three entropies are 0 and the result
			// is 0/0, NaN.
			double eval = (HA + HB) / H;
			return eval;
		}

		public static double calcFast(Volume A, Volume B)
		{
			// 256 bins per volume, so the joint histogram has 65,536 counters.
			int nBin = 32 * 8;
			float ratioA = A.GetMaxVal() / ((float)nBin);
			float ratioB = B.GetMaxVal() / ((float)nBin);

			int[] JH = new int[nBin * nBin];
			int[] AH = new int[nBin];
			int[] BH = new int[nBin];

			D3 B000 = B.ToMatrixCoord(A.ToRealCoord(new D3(0, 0, 0)));
			D3 Bdx = B.ToMatrixCoord(A.ToRealCoord(new D3(1, 0, 0))) - B000;
			D3 Bdy = B.ToMatrixCoord(A.ToRealCoord(new D3(0, 1, 0))) - B000;
			D3 Bdz = B.ToMatrixCoord(A.ToRealCoord(new D3(0, 0, 1))) - B000;
			// A stride of 4 samples about one voxel in 64.
			int tdiv = 4;
			int n = 0;

			int z = 0;
			while (z < A.Nz)
			{
				int y = 0;
				while (y < A.Ny)
				{
					int x = 0;
					while (x < A.Nx)
					{
						int indexA = (int)(A.GetVal(x, y, z, 0) / ratioA);
						D3 tpos = B000 + Bdx * x + Bdy * y + Bdz * z;//t*(x,y,z)
						int indexB = (int)(B.CalcBilinearFastest(tpos.X, tpos.Y, tpos.Z, 0) / ratioB);

						if (indexA < 0) indexA = 0;
						if (indexB < 0) indexB = 0;
						if (indexA == nBin) indexA--;
						if (indexB == nBin) indexB--;

						JH[indexA + indexB * nBin]++;
						AH[indexA]++;
						BH[indexB]++;
						n++;

						x += tdiv;
					}
					y += tdiv;
				}
				z += tdiv;
			}

			double H = 0;
			for (int j = 0; j < nBin; j++)
			{
				for (int i = 0; i < nBin; i++)
				{
					if (AH[i] == 0 || BH[j] == 0 || JH[i + j * nBin] == 0) continue;

					double p = ((double)JH[i + j * nBin]) / n;
					H -= p * Math.Log(p, 2.0);
				}
			}

			double HA = 0, HB = 0;
			for (int i = 0; i < nBin; i++)
			{
				if (AH[i] != 0)
				{
					double pA = (double)(AH[i]) / n;
					HA -= pA * Math.Log(pA, 2.0);
				}
				if (BH[i] != 0)
				{
					double pB = (double)(BH[i]) / n;
					HB -= pB * Math.Log(pB, 2.0);
				}
			}
			double eval = (HA + HB) / H;
			return eval;
	}

	}
}
