/*
 * Radix-2 decimation-in-time fast Fourier transforms in one, two and three dimensions, over
 * Complex values, paired double arrays, or flattened arrays read with a stride. Each 1D routine
 * reorders its first 2^bitSize inputs by the table from BitScrollArray. It then runs bitSize
 * butterfly stages, advancing the twiddle factor by repeated complex multiplication. Inverses
 * conjugate the input, run the forward transform, then conjugate and divide by N. The
 * multidimensional methods apply the 1D routines along x, then y, then z, so each pass reads the
 * previous pass's output; sizes must be powers of two, since getBitNum rounds down.
 */
using System;
using System.Threading.Tasks;

namespace Valvivio.Vallerix

{
	class FFTCLASS
	{

		/// <summary>
		/// FFT計算用DFT1D関数
		/// </summary>
		/// <param name="input">複素数型一次元配列入力</param>
		/// <param name="bitSize">一次元データ変換要素数の二進数ビット数</param>
		public static Complex[] FFT_innercomplex(Complex[] input, int bitSize)
		{
			// Only the first N inputs are read, through the bit-reversal table, and an input
			// shorter than N throws. bitSize 0 gives N = 1 and returns a one-element copy with no
			// stages.
			int N = 1 << bitSize;
			int[] scrollIndex = BitScrollArray(N);

			// 変換用配列の初期化
			Complex[] inputCopy = new Complex[N];
			// 入力データのビット反転。つまり、分割IDをビット反転して離散値のデータを置き換える。ビット反転したIDをscrollIndexとして
			// 代入するのがここの作業
			for (int i = 0; i < N; i++)
			{
				inputCopy[i] = input[scrollIndex[i]];
			}

			//　ここから分割した個数(2^bitSize = N)のフーリエ変換を行う。
			//　最終的にはバタフライ演算してるだけ。
			for (int i = 1; i <= bitSize; i++)
			{
				// 三角関数の角度を分割している。
				int step = 1 << i;
				int halfStep = step >> 1;
				int halfN = step >> 1;

				// stepBase is the twiddle w = e^(-iπn/halfN) for the current n; it starts at 1 and
				// is multiplied by theta after each n. With step 2, theta is -1 and the stage
				// turns a pair (x0, x1) into (x0+x1, x0-x1).
				Complex stepBase = new Complex(1.0d, 0);
				Complex theta = new Complex(Math.Cos(Math.PI / halfN), -Math.Sin(Math.PI / halfN));
				// 分割計算マトリクスがシフトステップ数分ずつあるので、分割要素の時点でループしている。
				for (int n = 0; n < halfStep; n++)
				{
					// Each butterfly pairs j with j+halfN in every block of length step, and all
					// those blocks use the same twiddle for this n.
					for (int j = n; j < N; j += step)
					{
						int jp = j + halfN;
						Complex tmpStepBase = inputCopy[jp] * stepBase;
						// Order matters: jp receives a−wb while inputCopy[j] still holds a, and
						// only then is j overwritten with a+wb; swapping these lines would feed
						// the new value into the difference.
						inputCopy[jp] = inputCopy[j] - tmpStepBase;
						inputCopy[j] = inputCopy[j] + tmpStepBase;
					}

					// The twiddle comes from repeated multiplication rather than a Cos and Sin
					// call per n, so rounding accumulates across the halfN steps.
					stepBase *= theta;
				}
			}
			// The output is unnormalized: N ones in give N at index 0 and zero elsewhere.
			return inputCopy;
		}

		/// <summary>
		/// In this overload and the next two double-array overloads, theta_Im is -sin, so the
		/// kernel is e^(-iπ/halfN), the forward kernel of FFT_innercomplex and of the real-input
		/// FFT_standard.
		/// </summary>
		public static Complex[] FFT_standard(Complex[] input, int bitSize)
		{
			int N = 1 << bitSize;
			int[] scrollIndex = BitScrollArray(N);

			// 入力配列を基底に並び変える
			double[] inputCopyR = new double[N];
			// Real and imaginary parts are split into separate arrays; the butterflies below match
			// FFT_innercomplex, with the complex products written out by hand.
			double[] inputCopyI = new double[N];
			for (int i = 0; i < N; i++)
			{
				inputCopyR[i] = input[scrollIndex[i]].Re;
				inputCopyI[i] = input[scrollIndex[i]].Im;
			}

			for (int i = 1; i <= bitSize; i++)
			{
				int step = 1 << i;
				int halfStep = step >> 1;
				int halfN = step >> 1;

				double stepBase_Re = 1.0f;
				double stepBase_Im = 0;

				double theta_Re = Math.Cos(Math.PI / halfN);
				// The negative sine sets the transform direction for every caller of this
				// overload, including IFFT and the 2D and 3D Complex methods.
				double theta_Im = -Math.Sin(Math.PI / halfN);

				for (int j = 0; j < halfStep; j++)
				{
					for (int k = j; k < N; k += step)
					{
						int kp = k + halfN;
						// tmp = x[kp]·w, expanded as (re·wr − im·wi, re·wi + im·wr).
						double tmp_Re = inputCopyR[kp] * stepBase_Re - inputCopyI[kp] * stepBase_Im;
						double tmp_Im = inputCopyR[kp] * stepBase_Im + inputCopyI[kp] * stepBase_Re;

						inputCopyR[kp] = inputCopyR[k] - tmp_Re;
						inputCopyI[kp] = inputCopyI[k] - tmp_Im;

						inputCopyR[k] += tmp_Re;
						inputCopyI[k] += tmp_Im;
					}

					// Advances the twiddle by theta; the temporaries keep the old real part
					// available while the new imaginary part is computed.
					double stepBase_tmp_Re = stepBase_Re * theta_Re - stepBase_Im * theta_Im;
					double stepBase_tmp_Im = stepBase_Re * theta_Im + stepBase_Im * theta_Re;
					stepBase_Re = stepBase_tmp_Re;
					stepBase_Im = stepBase_tmp_Im;
				}
			}

			// Repacks into a fresh Complex array, so the caller's input is never modified.
			Complex[] result = new Complex[inputCopyR.Length];
			for (int i = 0; i < result.Length; i++)
			{
				result[i].Re = inputCopyR[i];
				result[i].Im = inputCopyI[i];
			}

			return result;
		}


		/// <summary>
		/// The same transform on split real and imaginary arrays. Both inputs are copied before the
		/// butterflies, so the caller's arrays stay unchanged, and the Tuple holds two new length-N
		/// arrays.
		/// </summary>
		public static Tuple<double[], double[]> FFT_standard(double[] inputR, double[] inputI, int bitSize)
		{
			int N = 1 << bitSize;
			int[] scrollIndex = BitScrollArray(N);

			// 入力配列を基底に並び変える
			double[] inputCopyR = new double[N];
			double[] inputCopyI = new double[N];
			for (int i = 0; i < N; i++)
			{
				inputCopyR[i] = inputR[scrollIndex[i]];
				inputCopyI[i] = inputI[scrollIndex[i]];
			}

			for (int i = 1; i <= bitSize; i++)
			{
				int step = 1 << i;
				int halfStep = step >> 1;
				int halfN = step >> 1;

				double stepBase_Re = 1.0f;
				double stepBase_Im = 0;

				double theta_Re = Math.Cos(Math.PI / halfN);
				double theta_Im = -Math.Sin(Math.PI / halfN);

				for (int j = 0; j < halfStep; j++)
				{
					for (int k = j; k < N; k += step)
					{
						int kp = k + halfN;
						double tmp_Re = inputCopyR[kp] * stepBase_Re - inputCopyI[kp] * stepBase_Im;
						double tmp_Im = inputCopyR[kp] * stepBase_Im + inputCopyI[kp] * stepBase_Re;

						inputCopyR[kp] = inputCopyR[k] - tmp_Re;
						inputCopyI[kp] = inputCopyI[k] - tmp_Im;

						inputCopyR[k] += tmp_Re;
						inputCopyI[k] += tmp_Im;
					}

					double stepBase_tmp_Re = stepBase_Re * theta_Re - stepBase_Im * theta_Im;
					double stepBase_tmp_Im = stepBase_Re * theta_Im + stepBase_Im * theta_Re;
					stepBase_Re = stepBase_tmp_Re;
					stepBase_Im = stepBase_tmp_Im;
				}
			}

			return new Tuple<double[], double[]>(inputCopyR, inputCopyI);
		}

		/// <summary>
		/// Strided variant: logical element i of the line is read at init + i·step, which lets the
		/// flattened 3D transform take a row, column or depth line from one array. The returned
		/// arrays have length N and are indexed from 0, not at the original positions; e.g. init 1
		/// and step 4 read indices 1, 5, 9, and so on.
		/// </summary>
		public static Tuple<double[], double[]> FFT_standard(double[] inputR, double[] inputI, int bitSize, int init, int step)
		{
			int N = 1 << bitSize;
			int[] scrollIndex = BitScrollArray(N);

			// 入力配列を基底に並び変える
			double[] inputCopyR = new double[N];
			double[] inputCopyI = new double[N];
			for (int i = 0; i < N; i++)
			{
				inputCopyR[i] = inputR[init + scrollIndex[i] * step];
				inputCopyI[i] = inputI[init + scrollIndex[i] * step];
			}

			for (int i = 1; i <= bitSize; i++)
			{
				// Called k_step because step is already the stride parameter; it is the butterfly
				// block length 2^i.
				int k_step = 1 << i;
				int halfStep = k_step >> 1;
				int halfN = k_step >> 1;

				double stepBase_Re = 1.0f;
				double stepBase_Im = 0;

				double theta_Re = Math.Cos(Math.PI / halfN);
				double theta_Im = -Math.Sin(Math.PI / halfN);

				for (int j = 0; j < halfStep; j++)
				{
					for (int k = j; k < N; k += k_step)
					{
						int kp = k + halfN;
						double tmp_Re = inputCopyR[kp] * stepBase_Re - inputCopyI[kp] * stepBase_Im;
						double tmp_Im = inputCopyR[kp] * stepBase_Im + inputCopyI[kp] * stepBase_Re;

						inputCopyR[kp] = inputCopyR[k] - tmp_Re;
						inputCopyI[kp] = inputCopyI[k] - tmp_Im;

						inputCopyR[k] += tmp_Re;
						inputCopyI[k] += tmp_Im;
					}

					double stepBase_tmp_Re = stepBase_Re * theta_Re - stepBase_Im * theta_Im;
					double stepBase_tmp_Im = stepBase_Re * theta_Im + stepBase_Im * theta_Re;
					stepBase_Re = stepBase_tmp_Re;
					stepBase_Im = stepBase_tmp_Im;
				}
			}
			return new Tuple<double[], double[]>(inputCopyR, inputCopyI);
		}

		/// <summary>
		/// FFT計算用DFT1D関数
		/// </summary>
		/// <param name="input">実数型一次元配列入力</param>
		/// <param name="bitSize">一次元データ変換要素数の二進数ビット数</param>
		public static Complex[] FFT_standard(double[] input, int bitSize)
		{
			int N = 1 << bitSize;
			int[] scrollIndex = BitScrollArray(N);

			// 入力配列を基底に並び変える
			double[] inputCopyR = new double[N];
			// The imaginary array stays zero-filled, so the result is the complex transform of a
			// real signal.
			double[] inputCopyI = new double[N];
			for (int i = 0; i < N; i++)
			{
				inputCopyR[i] = input[scrollIndex[i]];
			}

			for (int i = 1; i <= bitSize; i++)
			{
				int step = 1 << i;
				int halfStep = step >> 1;
				int halfN = step >> 1;

				double stepBase_Re = 1.0f;
				double stepBase_Im = 0;

				double theta_Re = Math.Cos(Math.PI / halfN);
				double theta_Im = -Math.Sin(Math.PI / halfN);

				for (int j = 0; j < halfStep; j++)
				{
					for (int k = j; k < N; k += step)
					{
						int kp = k + halfN;
						double tmp_Re = inputCopyR[kp] * stepBase_Re - inputCopyI[kp] * stepBase_Im;
						double tmp_Im = inputCopyR[kp] * stepBase_Im + inputCopyI[kp] * stepBase_Re;

						inputCopyR[kp] = inputCopyR[k] - tmp_Re;
						inputCopyI[kp] = inputCopyI[k] - tmp_Im;

						inputCopyR[k] += tmp_Re;
						inputCopyI[k] += tmp_Im;
					}

					double stepBase_tmp_Re = stepBase_Re * theta_Re - stepBase_Im * theta_Im;
					double stepBase_tmp_Im = stepBase_Re * theta_Im + stepBase_Im * theta_Re;
					stepBase_Re = stepBase_tmp_Re;
					stepBase_Im = stepBase_tmp_Im;
				}
			}

			Complex[] result = new Complex[inputCopyR.Length];
			for (int i = 0; i < result.Length; i++)
			{
				result[i].Re = inputCopyR[i];
				result[i].Im = inputCopyI[i];
			}

			return result;
		}

		/// <summary>
		/// IFFT計算用DFT1D関数
		/// </summary>
		/// <param name="input">複素数型一次元配列入力</param>
		/// <param name="bitSize">一次元データ変換要素数の二進数ビット数</param>
		public static Complex[] IFFT(Complex[] input, int bitSize)
		{
			// Inverse computed as conj(FFT(conj(x)))/N, using the -sin FFT_standard overload.
			int N = 1 << bitSize;
			// Copying into inputCopy leaves the caller's array unchanged; every input element is
			// conjugated, but only the first N reach the transform.
			Complex[] inputCopy = new Complex[input.Length];
			// 複素共役
			for (int i = 0; i < input.Length; i++)
			{
				inputCopy[i] = input[i].Conj();
			}

			Complex[] result = FFT_standard(inputCopy, bitSize);
			for (int i = 0; i < result.Length; i++)
			{
				// Scaling Re by 1/N and Im by -1/N conjugates and normalizes in one step. E.g. the
				// inverse of (3, -1) with N = 2: the forward transform gives (2, 4), and scaling
				// returns (1, 2).
				result[i].Re *= (1.0d / N);
				result[i].Im *= (-1.0d / N);
			}
			return result;
		}

		public static Tuple<double[], double[]> IFFT(double[] inputR, double[] inputI, int bitSize)
		{
			int N = 1 << bitSize;
			double[] inputCopyI = new double[inputI.Length];
			// 複素共役
			for (int i = 0; i < inputI.Length; i++)
			{
				// Only the imaginary part has to be negated for the conjugate; the real array is
				// passed straight through because FFT_standard copies it.
				inputCopyI[i] = -inputI[i];
			}

			Tuple<double[], double[]> result = FFT_standard(inputR, inputCopyI, bitSize);
			for (int i = 0; i < result.Item1.Length; i++)
			{
				result.Item1[i] *= (1.0d / N);
				result.Item2[i] *= (-1.0d / N);
			}
			return result;
		}

		public static Tuple<double[], double[]> IFFT(double[] inputR, double[] inputI, int bitSize, int init, int step)
		{
			int N = 1 << bitSize;
			// 複素共役
			for (int i = 0; i < N; i++)
			{
				// Negates the caller's inputI in place at the N strided slots, then negates them
				// back after the transform. The array is therefore altered during the call, so no
				// other code may touch those slots until it returns.
				inputI[init + i * step] = -inputI[init + i * step];
			}

			Tuple<double[], double[]> result = FFT_standard(inputR, inputI, bitSize, init, step);
			for (int i = 0; i < result.Item1.Length; i++)
			{
				result.Item1[i] *= (1.0d / N);
				result.Item2[i] *= (-1.0d / N);
			}
			for (int i = 0; i < N; i++)
			{
				// Restores the original imaginary values; the result arrays are separate, so this
				// does not change the output.
				inputI[init + i * step] = -inputI[init + i * step];
			}

			return result;
		}

		/// <summary>
		///  n値のビット順を逆にしたnの配列
		/// </summary>
		/// <param name="arraySize">配列要素数(2の冪乗)</param>
		private static int[] BitScrollArray(int arraySize)
		{
			// Builds the bit-reversal permutation by doubling: entries i to 2i−1 are the first i
			// entries plus midVal, the reversed weight of bit i. For N = 8 it yields 0, 4, 2, 6,
			// 1, 5, 3, 7. Sizes that are not powers of two index past the end and throw, while 1
			// gives [0].
			int[] reversedBit = new int[arraySize];
			int midVal = arraySize >> 1;
			reversedBit[0] = 0;
			for (int i = 1; i < arraySize; i <<= 1)
			{
				for (int j = 0; j < i; j++)
				{
					reversedBit[j + i] = reversedBit[j] + midVal;
				}
				midVal >>= 1;
			}
			return reversedBit;
		}


		/// <summary>
		/// FFT計算用DFT2Dメソッド
		/// </summary>
		/// <param name="input">複素数型2D入力</param>
		/// <param name="xSize">x要素数</param>
		/// <param name="ySize">y要素数</param>
		public static Complex[,] FFT2D(Complex[,] input, int xSize, int ySize)
		{
			// The intermediate buffer is transposed to [ySize, xSize], so a later GetArray call on
			// it returns one x position across all y.
			Complex[,] rowArray = new Complex[ySize, xSize];

			// getBitNum rounds down, so xSize and ySize must be powers of two; e.g. 8 gives 3.
			int row_valBitSize = getBitNum(xSize);
			int seg_valBitSize = getBitNum(ySize);

			Complex[,] result = new Complex[xSize, ySize];

			// 概要
			// 2xの1Dフーリエ変換をySize行うのち、得られた配列をその行列の列についてそれぞれ　0<=row_index<=ySizeとし
			// 1Dフーリエ変換をxSize行う。　実際は以下のようなfor文となっている。

			for (int i = 0; i < ySize; i++)
			{
				// GetArray(input, i) copies input[·, i], the x line at y = i, so the first axis of
				// input is x.
				Complex[] arrayX = FFT_standard(GetArray(input, i), row_valBitSize);
				
				for (int j = 0; j < xSize; j++)
				{
					rowArray[i, j].Re = arrayX[j].Re;
					rowArray[i, j].Im = arrayX[j].Im;
				}
			}

			for (int i = 0; i < xSize; i++)
			{
				// The second pass transforms along y for each x, and the result keeps the same [x,
				// y] layout as input.
				Complex[] arrayY = FFT_standard(GetArray(rowArray, i), seg_valBitSize);
				
				for (int j = 0; j < ySize; j++)
				{
					result[i, j].Re = arrayY[j].Re;
					result[i, j].Im = arrayY[j].Im;
				}
			}

			return result;
		}

		/// <summary>
		/// Applies the 1D transform along x, then y, then z; each pass writes back into dataTmp3D
		/// before the next pass reads it. With inverse set, each axis uses IFFT, whose per-axis 1/N
		/// gives a total scale of 1/(xSize·ySize·zSize). input is only read.
		/// </summary>
		public static Complex[,,] FFT3D(Complex[,,] input, int xSize, int ySize, int zSize, bool inverse)
		{
			int bit_xSize = getBitNum(xSize);
			int bit_ySize = getBitNum(ySize);
			int bit_zSize = getBitNum(zSize);

			Complex[,,] dataTmp3D = new Complex[xSize, ySize, zSize];

			for (int z = 0; z < zSize; z++)
			{
				for (int y = 0; y < ySize; y++)
				{
					Complex[] tmporalArrayX = new Complex[xSize];

					for (int x = 0; x < xSize; x++)
					{
						tmporalArrayX[x] = input[x, y, z];
					}

					if (!inverse)
					{
						tmporalArrayX = FFT_standard(tmporalArrayX, bit_xSize);
					}
					else
					{
						tmporalArrayX = IFFT(tmporalArrayX, bit_xSize);
					}


					for (int x = 0; x < xSize; x++)
					{
						dataTmp3D[x, y, z] = tmporalArrayX[x];
					}
				}
			}

			for (int z = 0; z < zSize; z++)
			{
				for (int x = 0; x < xSize; x++)
				{
					Complex[] tmporalArrayY = new Complex[ySize];

					for (int y = 0; y < ySize; y++)
					{
						tmporalArrayY[y] = dataTmp3D[x, y, z];
					}

					if (!inverse)
					{
						tmporalArrayY = FFT_standard(tmporalArrayY, bit_ySize);
					}
					else
					{
						tmporalArrayY = IFFT(tmporalArrayY, bit_ySize);
					}



					for (int y = 0; y < ySize; y++)
					{
						dataTmp3D[x, y, z] = tmporalArrayY[y];
					}
				}
			}

			for (int y = 0; y < ySize; y++)
			{
				for (int x = 0; x < xSize; x++)
				{
					Complex[] tmporalArrayZ = new Complex[zSize];
					for (int z = 0; z < zSize; z++)
					{
						tmporalArrayZ[z] = dataTmp3D[x, y, z];
					}


					if (!inverse)
					{
						tmporalArrayZ = FFT_standard(tmporalArrayZ, bit_zSize);
					}
					else
					{
						tmporalArrayZ = IFFT(tmporalArrayZ, bit_zSize);
					}

					for (int z = 0; z < zSize; z++)
					{
						dataTmp3D[x, y, z] = tmporalArrayZ[z];
					}
				}
			}

			return dataTmp3D;
		}

		// C#用縦長データ配列
		public static Complex[] FFT3D(Complex[] input, int nx, int ny, int nz, bool inverse)
		{
			// The flattened layout puts x fastest: element (x, y, z) sits at x + y·nx + z·nx·ny,
			// so with nx = ny = 4 the element (1, 2, 3) is at 1 + 8 + 48 = 57. Passes and scaling
			// match the [,,] overload.
			int nx_bit = getBitNum(nx);
			int ny_bit = getBitNum(ny);
			int nz_bit = getBitNum(nz);

			Complex[] dataTmp3D = new Complex[nx * ny * nz];
			//横
			for (int z = 0; z < nz; z++)
			{
				for (int y = 0; y < ny; y++)
				{
					Complex[] tmporalArrayX = new Complex[nx];

					for (int x = 0; x < nx; x++)
					{
						tmporalArrayX[x] = input[x + y * nx + z * nx * ny];
					}

					if (!inverse)
					{
						tmporalArrayX = FFT_standard(tmporalArrayX, nx_bit);
					}
					else
					{
						tmporalArrayX = IFFT(tmporalArrayX, nx_bit);
					}

					for (int x = 0; x < nx; x++)
					{
						dataTmp3D[x + y * nx + z * nx * ny] = tmporalArrayX[x];
					}
				}
			}

			//奥行
			for (int z = 0; z < nz; z++)
			{
				for (int x = 0; x < nx; x++)
				{
					Complex[] tmporalArrayY = new Complex[ny];

					for (int y = 0; y < ny; y++)
					{
						tmporalArrayY[y] = dataTmp3D[x + y * nx + z * nx * ny];

					}

					if (!inverse)
					{
						tmporalArrayY = FFT_standard(tmporalArrayY, ny_bit);
					}
					else
					{
						tmporalArrayY = IFFT(tmporalArrayY, ny_bit);
					}

					for (int y = 0; y < ny; y++)
					{
						dataTmp3D[x + y * nx + z * nx * ny] = tmporalArrayY[y];
					}
				}
			}

			//さらに縦
			for (int y = 0; y < ny; y++)
			{
				for (int x = 0; x < nx; x++)
				{
					Complex[] tmporalArrayZ = new Complex[nz];
					for (int z = 0; z < nz; z++)
					{
						tmporalArrayZ[z] = dataTmp3D[x + y * nx + z * nx * ny];
					}


					if (!inverse)
					{
						tmporalArrayZ = FFT_standard(tmporalArrayZ, nz_bit);
					}
					else
					{
						tmporalArrayZ = IFFT(tmporalArrayZ, nz_bit);
					}
					for (int z = 0; z < nz; z++)
					{
						dataTmp3D[x + y * nx + z * nx * ny] = tmporalArrayZ[z];
					}
				}
			}

			return dataTmp3D;
		}


		/// <summary>
		/// The same three passes on split arrays, using the strided overloads so that no line is
		/// gathered into a Complex array. Each Parallel.For finishes all its iterations before it
		/// returns, so the y pass sees the whole x pass. Within one pass, iterations work on
		/// disjoint lines: the x and y passes split the work by z slab, and the z pass splits it by
		/// y row.
		/// </summary>
		public static  Tuple<double[], double[]> FFT3D(double[] inputR, double[] inputI, int nx, int ny, int nz, bool inverse)
		{
			int xbit = getBitNum(nx);
			int ybit = getBitNum(ny);
			int zbit = getBitNum(nz);

			double[] resultR = new double[nx * ny * nz];
			double[] resultI = new double[nx * ny * nz];
			// 横
			Parallel.For(0, nz, k =>
			{
				for (int j = 0; j < ny; j++)
				{
					double[] fftR; double[] fftI;

					if (!inverse)
					{
						// The x line for (j, k) starts at nx·(j + k·ny) with stride 1. This pass
						// reads inputR and inputI and writes only the result arrays; in the
						// inverse case IFFT briefly negates inputI in place and then restores it.
						var fftoutput = FFT_standard(inputR, inputI, xbit, 0 + nx * (j + k * ny), 1);
						fftR = fftoutput.Item1; fftI = fftoutput.Item2;
					}
					else
					{
						var ifftoutput = IFFT(inputR, inputI, xbit, 0 + nx * (j + k * ny), 1);
						fftR = ifftoutput.Item1; fftI = ifftoutput.Item2;
					}

					// Copy Back
					for (int i = 0; i < nx; i++)
					{
						resultR[i + nx * (j + k * ny)] = fftR[i];
						resultI[i + nx * (j + k * ny)] = fftI[i];
					}
				}
			});
			// 奥行き
			Parallel.For(0, nz, k =>
			{
				for (int i = 0; i < nx; i++)
				{
					double[] fftR; double[] fftI;
					if (!inverse)
					{
						// The y line for (i, k) starts at i + nx·k·ny with stride nx. It reads and
						// writes the same slots of the result arrays, but the transform copies the
						// line first, so the copy-back cannot disturb values still needed.
						var fftoutput = FFT_standard(resultR, resultI, ybit, 0 + i + nx * (k * ny+0), nx);
						fftR = fftoutput.Item1; fftI = fftoutput.Item2;
					}
					else
					{
						var ifftoutput = IFFT(resultR, resultI, ybit, 0 + i + nx * (k * ny + 0), nx);
						fftR = ifftoutput.Item1; fftI = ifftoutput.Item2;
					}
					// Copy Back
					for (int j = 0; j < ny; j++)
					{
						resultR[i + nx * (j + k * ny)] = fftR[j];
						resultI[i + nx * (j + k * ny)] = fftI[j];
					}
				}
			});
			Parallel.For(0, ny, j =>
			{
				for (int i = 0; i < nx; i++)
				{
					double[] fftR; double[] fftI;
					if (!inverse)
					{
						// The z line for (i, j) starts at i + nx·j with stride nx·ny, crossing all
						// nz slabs.
						var fftoutput = FFT_standard(resultR, resultI, zbit, 0+i + nx * (0 + j), nx*ny);
						fftR = fftoutput.Item1; fftI = fftoutput.Item2;
					}
					else
					{
						var ifftoutput = IFFT(resultR, resultI, zbit, 0 + i + nx * (0 + j), nx * ny);
						fftR = ifftoutput.Item1; fftI = ifftoutput.Item2;
					}

					// Copy Back
					for (int k = 0; k < nz; k++)
					{
						resultR[i + nx * (j + k * ny)] = fftR[k];
						resultI[i + nx * (j + k * ny)] = fftI[k];
					}
				}
			});
			return new Tuple<double[], double[]>(resultR, resultI);
		}


		/// <summary>
		/// FFT計算用DFT2Dメソッド
		/// </summary>
		/// <param name="input">複素数型2D入力</param>
		/// <param name="xSize">x要素数</param>
		/// <param name="ySize">y要素数</param>
		public static Complex[,] FFT2D_(Complex[,] input, int xSize, int ySize)
		{
			// 二進数ビット数を取り出す関数(getBitNum(int num))
			int row_valBitSize = getBitNum(xSize);
			int seg_valBitSize = getBitNum(ySize);

			// Unlike FFT2D, the intermediate stays in [x, y] layout and the y pass overwrites it
			// in place. This works because GetArrayY copies each line before it is transformed.
			Complex[,] rowArray = new Complex[xSize, ySize];

			for (int i = 0; i < ySize; i++)
			{
				Complex[] arrayX = FFT_standard(GetArrayX(input, i), row_valBitSize);

				for (int j = 0; j < xSize; j++)
				{
					rowArray[j, i] = arrayX[j];
				}
			}

			for (int i = 0; i < xSize; i++)
			{
				Complex[] arrayY = FFT_standard(GetArrayY(rowArray, i), seg_valBitSize);

				for (int j = 0; j < ySize; j++)
				{
					rowArray[i, j] = arrayY[j];
				}
			}

			// Returns the working buffer itself as the result.
			return rowArray;
		}

		/// <summary>
		/// IFFT2Dメソッド
		/// </summary>
		/// <param name="input">複素数型入力</param>
		/// <param name="xSize">x要素数</param>
		/// <param name="ySize">y要素数</param>
		public static Complex[,] IFFT2D_(Complex[,] input, int xSize, int ySize)
		{
			int row_valBitSize = getBitNum(xSize);
			int seg_valBitSize = getBitNum(ySize);
			// Mirror of FFT2D_ with IFFT on both axes, so the result is scaled by 1/(xSize·ySize).
			Complex[,] rowArray = new Complex[xSize, ySize];

			for (int i = 0; i < ySize; i++)
			{
				Complex[] arrayX = IFFT(GetArrayX(input, i), row_valBitSize);

				for (int j = 0; j < xSize; j++)
				{
					rowArray[j, i] = arrayX[j];
				}
			}

			for (int i = 0; i < xSize; i++)
			{
				Complex[] arrayY = IFFT(GetArrayY(rowArray, i), seg_valBitSize);

				for (int j = 0; j < ySize; j++)
				{
					rowArray[i, j] = arrayY[j];
				}
			}


			return rowArray;
		}

		/// <summary>
		/// 特定のy座標を格納した1次元配列データを返すメソッド
		/// </summary>
		/// <param name="data2D">複素数型為2Dデータ</param>
		/// <param name="y">獲得したい1次元配列のy座標</param>
		private static Complex[] GetArrayX(Complex[,] data2D, int y)
		{
			// The length comes from the array's first dimension, not from a size argument;
			// GetArray below makes the same copy.
			Complex[] tmp = new Complex[data2D.GetLength(0)];

			for (int i = 0; i < data2D.GetLength(0); i++)
				tmp[i] = data2D[i, y];

			return tmp;
		}

		/// <summary>
		/// 特定のx座標格納した1次元配列データを返すメソッド
		/// </summary>
		/// <param name="data2D">複素数型為2Dデータ</param>
		/// <param name="x">獲得したい1次元配列のx座標</param>
		private static Complex[] GetArrayY(Complex[,] data2D, int x)
		{
			// Copies row x along the second dimension, the y line at that x.
			Complex[] tmp = new Complex[data2D.GetLength(1)];

			for (int i = 0; i < data2D.GetLength(1); i++)
				tmp[i] = data2D[x, i];

			return tmp;
		}



		/// <summary>
		/// 特定のxy座標を格納した1次元配列データを返すメソッド
		/// </summary>
		/// <param name="data2D">複素数型為2Dデータ</param>
		/// <param name="seg">獲得したい1次元配列のxy座標</param>
		/// <returns>seg列を1次元配列データとして返すdata2Dの縦列。</returns>
		private static Complex[] GetArray(Complex[,] data2D, int seg)
		{
			Complex[] tmp = new Complex[data2D.GetLength(0)];

			for (int i = 0; i < data2D.GetLength(0); i++)
				tmp[i] = data2D[i, seg];

			return tmp;
		}

		private static int getBitNum(int num)
		{
			// Counts right shifts until num reaches zero, starting from -1, which gives floor(log2
			// num): 8 gives 3, 6 gives 2, and 0 or a negative value gives -1.
			int ret = -1;
			while (num > 0)
			{
				num >>= 1;
				ret += 1;
			}
			return ret;
		}

		/// <summary>
		/// IFFT計算用DFT2Dメソッド
		/// </summary>
		/// <param name="input">複素数型入力</param>
		/// <param name="xSize">x要素数</param>
		/// <param name="ySize">y要素数</param>
		public static Complex[,] IFFT2D(Complex[,] input, int xSize, int ySize)
		{
			// Uses the same passes and transposed buffer as FFT2D, with IFFT on each axis, so the
			// two 1/N factors combine to 1/(xSize·ySize).
			Complex[,] rowArray = new Complex[ySize, xSize];

			int row_valBitSize = getBitNum(xSize);
			int seg_valBitSize = getBitNum(ySize);


			Complex[,] result = new Complex[xSize, ySize];


			for (int i = 0; i < ySize; i++)
			{
				Complex[] arrayX = IFFT(GetArray(input, i), row_valBitSize);

				for (int j = 0; j < xSize; j++)
				{
					rowArray[i, j].Re = arrayX[j].Re;
					rowArray[i, j].Im = arrayX[j].Im;
				}
			}


			for (int i = 0; i < xSize; i++)
			{
				Complex[] arrayY = IFFT(GetArray(rowArray, i), seg_valBitSize);

				for (int j = 0; j < ySize; j++)
				{
					result[i, j].Re = arrayY[j].Re;
					result[i, j].Im = arrayY[j].Im;
				}

			}


			return result;
		}

		/// <summary>
		/// パワースペクトルメソッド
		/// </summary>
		/// <param name="data">複素数型為2Dデータ</param>
		/// <param name="xSize">x配列要素数</param>
		/// <param name="ySize">y配列要素数</param>
		public static double[,] PowerSpectorl2D(Complex[,] data, int xSize, int ySize)
		{
			double[,] result = new double[xSize, ySize];
			for (int i = 0; i < xSize; i++)
			{
				for (int j = 0; j < ySize; j++)
				{
					// Log10 of the squared magnitude, e.g. 3+4i gives log10 25 ≈ 1.40; a zero bin
					// gives negative infinity.
					result[i, j] = Math.Log10(data[i, j].Mod2());
				}
			}

			return result;
		}
		/// <summary>
		/// The same butterfly transform, writing into newly allocated out arrays; the inputs are
		/// only read, and only their first N elements.
		/// </summary>
		public static void FFT(double[] inputRe, double[] inputIm, out double[] outputRe, out double[] outputIm, int bitSize)
		{
			int N = 1 << bitSize;

			int[] scrollIndex = BitScrollArray(N);

			outputRe = new double[N];
			outputIm = new double[N];

			for (int i = 0; i < N; i++)
			{
				outputRe[i] = inputRe[scrollIndex[i]];
				outputIm[i] = inputIm[scrollIndex[i]];
			}

			for (int i = 1; i <= bitSize; i++)
			{
				int step = 1 << i;
				int halfStep = step >> 1;
				int halfN = step >> 1;

				double stepBase_Re = 1.0d;
				double stepBase_Im = 0;

				double theta_Re = Math.Cos(Math.PI / halfN);
				double theta_Im = -Math.Sin(Math.PI / halfN);

				for (int j = 0; j < halfStep; j++)
				{
					for (int k = j; k < N; k += step)
					{
						int kp = k + halfN;
						double tmp_Re = outputRe[kp] * stepBase_Re - outputIm[kp] * stepBase_Im;
						double tmp_Im = outputRe[kp] * stepBase_Im + outputIm[kp] * stepBase_Re;

						outputRe[kp] = outputRe[k] - tmp_Re;
						outputIm[kp] = outputIm[k] - tmp_Im;

						outputRe[k] += tmp_Re;
						outputIm[k] += tmp_Im;
					}

					double stepBase_tmp_Re = stepBase_Re * theta_Re - stepBase_Im * theta_Im;
					double stepBase_tmp_Im = stepBase_Re * theta_Im + stepBase_Im * theta_Re;
					stepBase_Re = stepBase_tmp_Re;
					stepBase_Im = stepBase_tmp_Im;
				}
			}
		}

		public static void IFFT(double[] inputRe, double[] inputIm, out double[] outputRe, out double[] outputIm, int bitSize)
		{
			int N = 1 << bitSize;

			outputRe = new double[N];
			outputIm = new double[N];

			for (int i = 0; i < N; i++)
			{
				// Negates the caller's inputIm in place and leaves it negated after return. IFFT2D
				// avoids this by passing fresh copies from GetArray.
				inputIm[i] = -inputIm[i];
			}

			FFT(inputRe, inputIm, out outputRe, out outputIm, bitSize);

			for (int i = 0; i < N; i++)
			{
				// Dividing Re by N and Im by -N conjugates the forward result and normalizes it.
				outputRe[i] /= N;
				outputIm[i] /= -N;
			}
		}

		public static void FFT2D(double[,] inDataRe, double[,] inDataIm, out double[,] outDataRe, out double[,] outDataIm, int xSize, int ySize)
		{
			// Split-array counterpart of the Complex FFT2D: the x pass fills a transposed [ySize,
			// xSize] buffer, then the y pass fills outputs laid out as [xSize, ySize].
			double[,] valFFT2DstepRe = new double[ySize, xSize];
			double[,] valFFT2DstepIm = new double[ySize, xSize];

			int row_valBitSize = getBitNum(xSize);
			int seg_valBitSize = getBitNum(ySize);

			outDataRe = new double[xSize, ySize];
			outDataIm = new double[xSize, ySize];

			for (int i = 0; i < ySize; i++)
			{
				double[] outputRe = new double[xSize];
				double[] outputIm = new double[xSize];

				// GetArray returns copies, so the transform never touches inDataRe or inDataIm.
				FFT(GetArray(inDataRe, i), GetArray(inDataIm, i), out outputRe, out outputIm, row_valBitSize);


				for (int j = 0; j < xSize; j++)
				{
					valFFT2DstepRe[i, j] = outputRe[j];
					valFFT2DstepIm[i, j] = outputIm[j];
				}
			}

			for (int i = 0; i < xSize; i++)
			{
				double[] outputRe = new double[ySize];
				double[] outputIm = new double[ySize];

				FFT(GetArray(valFFT2DstepRe, i), GetArray(valFFT2DstepIm, i), out outputRe, out outputIm, seg_valBitSize);

				for (int j = 0; j < ySize; j++)
				{
					outDataRe[i, j] = outputRe[j];
					outDataIm[i, j] = outputIm[j];
				}

			}

		}


		/// <summary>
		/// 特定のxy座標を格納した1次元配列データを返す
		/// </summary>
		/// <param name="data2D">実数型2Dデータ</param>
		/// <param name="seg">獲得したい1次元配列のxy座標</param>
		/// <returns>seg列を1次元配列データとして返すdata2Dの縦列。</returns>
		private static double[] GetArray(double[,] data2D, int seg)
		{
			// Reads column seg across the first dimension; used on the transposed buffers to pull
			// out the other axis.
			double[] tmp = new double[data2D.GetLength(0)];

			for (int i = 0; i < data2D.GetLength(0); i++)
				tmp[i] = data2D[i, seg];

			return tmp;
		}


		public static void IFFT2D(double[,] inDataRe, double[,] inDataIm, out double[,] outDataRe, out double[,] outDataIm, int xSize, int ySize)
		{
			double[,] valFFT2DstepRe = new double[ySize, xSize];
			double[,] valFFT2DstepIm = new double[ySize, xSize];

			int row_valBitSize = getBitNum(xSize);
			int seg_valBitSize = getBitNum(ySize);

			outDataRe = new double[xSize, ySize];
			outDataIm = new double[xSize, ySize];

			for (int i = 0; i < ySize; i++)
			{
				double[] outputRe = new double[xSize];
				double[] outputIm = new double[xSize];

				// The GetArray copies absorb IFFT's in-place negation of the imaginary line, so
				// inDataIm stays unchanged.
				IFFT(GetArray(inDataRe, i), GetArray(inDataIm, i), out outputRe, out outputIm, row_valBitSize);

				for (int j = 0; j < xSize; j++)
				{
					valFFT2DstepRe[i, j] = outputRe[j];
					valFFT2DstepIm[i, j] = outputIm[j];
				}
			}

			for (int i = 0; i < xSize; i++)
			{
				double[] outputRe = new double[ySize];
				double[] outputIm = new double[ySize];

				IFFT(GetArray(valFFT2DstepRe, i), GetArray(valFFT2DstepIm, i), out outputRe, out outputIm, seg_valBitSize);

				for (int j = 0; j < ySize; j++)
				{
					outDataRe[i, j] = outputRe[j];
					outDataIm[i, j] = outputIm[j];
				}

			}

		}

		public static double[,] PowerSpectorl2D(double[,] inDataRe, double[,] inDataIm, int xSize, int ySize)
		{
			double[,] result = new double[xSize, ySize];

			for (int i = 0; i < xSize; i++)
				for (int j = 0; j < ySize; j++)
					result[i, j] = Math.Log10(Math.Pow(inDataRe[i, j], 2) + Math.Pow(inDataIm[i, j], 2));

			return result;
		}
	}
}
