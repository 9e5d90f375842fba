/*
 * A mutable complex-number value type with public real and imaginary fields, arithmetic operators,
 * magnitude helpers and conversion from real arrays; the transforms use it as their element type.
 * The operators build a new value and leave their operands unchanged. The fields can still be
 * written directly, and the array conversions do so.
 */
using System;

namespace Valvivio.Vallerix

{
	public struct Complex
	{
		public double Re;
		public double Im;

		
		// Complexとしてインスタンスが生成される際の初期化。

		public Complex(double re, double im)
		{
			this.Re = re;
			this.Im = im;
		}

		//
		// 表現の変換(ToString)
		//
		public override string ToString()
		{
			// A negative imaginary part is printed as its absolute value after a minus sign, so
			// (1, -2) gives "1-2i" and (1, 2) gives "1+2i"; number formatting follows the current
			// culture.
			string result = string.Format("{0}{1}{2}i", this.Re, (this.Im<0) ? "-" : "+", Math.Abs(this.Im));
			return result;
		}

		/// <summary>
		/// 絶対値の2乗
		/// </summary>
		public double Mod2()
		{
			// Squared magnitude without a square root, e.g. 3+4i gives 25; the divide operator
			// uses it as its denominator.
			return Re * Re + Im * Im;
		}

		/// <summary>
		/// 絶対値
		/// </summary>
		public double Mod()
		{
			return Math.Sqrt(this.Mod2());
		}

		//
		// 定義された値の比較
		//
		public static bool operator ==(Complex a, Complex b)
		{
			// Exact component comparison with double semantics: a NaN component makes == false and
			// != true, and 0.0 equals -0.0.
			return a.Re == b.Re && a.Im == b.Im;
		}

		public static bool operator !=(Complex a, Complex b)
		{
			return a.Re != b.Re || a.Im != b.Im;
		}

		/// <summary>
		/// 複素数の乗算
		/// </summary>
		/// <param name="a">複素数型入力</param>
		/// <param name="b">複素数型入力</param>
		public static Complex operator *(Complex a, Complex b)
		{
			// (a+bi)(c+di) = (ac-bd) + (ad+bc)i; e.g. (1+2i)(3+4i) = -5+10i.
			double re = a.Re * b.Re - a.Im * b.Im;
			double im = a.Re * b.Im + a.Im * b.Re;
			return new Complex(re, im);
		}

		/// <summary>
		/// 複素数の除算
		/// </summary>
		/// <param name="a">複素数型入力</param>
		/// <param name="b">複素数型入力</param>
		public static Complex operator /(Complex a, Complex b)
		{
			// Multiplies by the conjugate of b and divides by |b|²; e.g. (1+2i)/(1+i): den 2, re
			// 3, im 1, result 1.5+0.5i. For finite a, a zero divisor makes both numerators and den
			// zero, so both parts are NaN and no exception is thrown.
			double den = b.Mod2();
			double re = a.Re * b.Re + a.Im * b.Im;
			double im = -a.Re * b.Im + a.Im * b.Re;
			return new Complex(re / den, im / den);
		}

		///実数と複素の乗算 
		/// <param name="a">複素数型入力</param>
		/// <param name="b">double型入力</param>
		public static Complex operator *(Complex a, double b)
		{
			double re = a.Re * b;
			double im = a.Im * b;
			return new Complex(re, im);
		}

		/// <summary>
		/// 複素数の加算
		/// </summary>
		/// <param name="a">複素数型入力</param>
		/// <param name="b">複素数型入力</param>
		public static Complex operator +(Complex a, Complex b)
		{
			double re = a.Re + b.Re;
			double im = a.Im + b.Im;
			return new Complex(re, im);
		}

		/// <summary>
		/// 複素数の減算
		/// </summary>
		/// <param name="a">複素数型入力</param>
		/// <param name="b">複素数型入力</param>
		public static Complex operator -(Complex a, Complex b)
		{
			double re = a.Re - b.Re;
			double im = a.Im - b.Im;
			return new Complex(re, im);
		}


		/// <summary>
		/// 複素共役
		/// </summary>
		public Complex Conj()
		{
			return new Complex(this.Re, -this.Im);
		}

		/// <param name="a">double型入力配列</param>
		public static Complex[] ToComplexArray(double[] a)
		{
			Complex[] result = new Complex[a.Length];

			for (int i = 0; i < result.Length; i++)
			{
				result[i].Re = a[i];
				result[i].Im = 0;
			}
			return result;
		}

		/// <param name="a">float型入力配列</param>
		public static Complex[] ToComplexArray(float[] a)
		{
			Complex[] result = new Complex[a.Length];

			for (int i = 0; i < result.Length; i++)
			{
				result[i].Re = a[i];
				result[i].Im = 0;
			}

			return result;
		}
		
		//同値演算子
		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}


		/// <summary>
		/// ハッシュ値
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
