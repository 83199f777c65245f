// Stand-in for the linear algebra part of the math library that the chart's trend lines were
// written against (SydeMex.CommonChart.MathLib.LinearAlgebra.Matrix): the members the trend code
// calls, handing the work to the MathNet.Numerics package.
using System;
using MathNetMatrix = MathNet.Numerics.LinearAlgebra.Matrix<double>;

namespace SydeMex.CommonChart.MathLib.LinearAlgebra
{
    /// <summary>A real matrix of the given rows and columns, zero filled.</summary>
    internal class Matrix
    {
        private readonly MathNetMatrix fMatrix;

        public Matrix(int ARows, int AColumns)
            : this(MathNetMatrix.Build.Dense(ARows, AColumns))
        {
        }

        private Matrix(MathNetMatrix AMatrix)
        {
            fMatrix = AMatrix;
        }

        public double this[int ARow, int AColumn]
        {
            get { return fMatrix[ARow, AColumn]; }
            set { fMatrix[ARow, AColumn] = value; }
        }

        public static Matrix operator *(Matrix A, Matrix B)
        {
            return new Matrix(A.fMatrix * B.fMatrix);
        }

        /// <summary>X such that this * X = B; a singular matrix throws.</summary>
        public Matrix Solve(Matrix B)
        {
            var lu = fMatrix.LU();
            if (lu.Determinant == 0 || double.IsNaN(lu.Determinant))
                throw new InvalidOperationException("Matrix is singular.");
            return new Matrix(lu.Solve(B.fMatrix));
        }
    }
}
