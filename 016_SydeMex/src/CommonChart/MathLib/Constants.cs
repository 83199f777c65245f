/*
 * Holds math constants as const doubles for formula code, grouped by logarithms, roots, multiples
 * of pi, angle units, decibel factors and named number-theory constants. Because they are const,
 * the compiler copies each value into every use at compile time, so a change takes effect only in
 * code rebuilt afterwards.
 */
namespace SydeMex.CommonChart.MathLib
{
    /// <summary>
    /// Some mathematical constants to simplify formulas.
    /// </summary>
    internal static class Constants
    {
        #region Constants

        /// <summary>
        /// The literals carry more digits than a double can hold. The compiler rounds each one to
        /// the nearest double, so trailing digits do not change the value. For example, Math.Log(x)
        /// * Log10E gives the base-10 log of x, and Ln2 * Log2E is 1.
        /// </summary>
        public const double E = 2.7182818284590450907955982984276488423347473144531250000d;
        public const double Log2E = 1.4426950408889634073599246810018921374266459541529859342d;
        public const double Log10E = 0.4342944819032518276511289189166050822943970058036665661d;
        public const double Ln2 = 0.6931471805599453094172321214581765680755001343602552541d;
        public const double Ln10 = 2.3025850929940456840179914546843642076011014886287729760d;
        public const double LnPi = 1.1447298858494001741434273513530587116472948129153115715d;
        public const double InvE = 0.3678794411714423215955237701614608674458111310317678345d;
        public const double SqrtE = 1.6487212707001281468486507878141635716537761007101480254d;

        /// <summary>
        /// Sqrt1_2 equals 1 / Sqrt2, and HalfSqrt3 equals the sine of 60 degrees.
        /// </summary>
        public const double Sqrt2 = 1.4142135623730950488016887242096980785696718753769480732d;
        public const double Sqrt1_2 = 0.7071067811865475244008443621048490392848359376884740365d;
        public const double HalfSqrt3 = 0.8660254037844386467637231707529361834714026269051903140d;

        /// <summary>
        /// Pi_2 and Pi_4 are Pi / 2 and Pi / 4. InvSqrt2Pi is the peak height of the standard
        /// normal density, and TwoInvSqrtPi is the factor in front of the error function integral.
        /// </summary>
        public const double Pi = 3.1415926535897932384626433832795028841971693993751058209d;
        public const double Pi_2 = 1.5707963267948966192313216916397514420985846996875529104d;
        public const double Pi_4 = 0.7853981633974483096156608458198757210492923498437764552d;
        public const double SqrtPi = 1.7724538509055160272981674833411451827975494561223871282d;
        public const double Sqrt2Pi = 2.5066282746310005024157652848110452530069867406099383166d;
        public const double InvPi = 0.3183098861837906715377675267450287240689192914809128974d;
        public const double TwoInvPi = 0.6366197723675813430755350534900574481378385829618257949d;
        public const double InvSqrtPi = 0.5641895835477562869480794515607725858440506293289988568d;
        public const double InvSqrt2Pi = 0.3989422804014326779399460599343818684758586311649346576d;
        public const double TwoInvSqrtPi = 1.1283791670955125738961589031215451716881012586579977137d;

        /// <summary>
        /// Multiplying by these converts to radians. Degree is Pi / 180 and Grad is Pi / 200, so 90
        /// * Degree and 100 * Grad both equal Pi_2.
        /// </summary>
        public const double Degree = 0.0174532925199432957692369076848861271344287188854172545d;
        /// <summary>
        /// This literal has no d suffix, but an unsuffixed decimal literal is already a double in
        /// C#.
        /// </summary>
        public const double Grad = 0.0157079632679489661923132169163975144209858469968755291;

        /// <summary>
        /// PowerDecibel is Ln10 / 20 and NeutralDecibel is Ln10 / 10, so 20 * PowerDecibel and 10 *
        /// NeutralDecibel both equal Ln10.
        /// </summary>
        public const double PowerDecibel = 0.1151292546497022842008995727342182103800550744314364880d;
        public const double NeutralDecibel = 0.2302585092994045684017991454684364207601101488628729760d;

        // Other.
        public const double Catalan = 0.9159655941772190150546035149323841107741493742816721342;
        public const double EulerGamma = 0.5772156649015328606065120900824024310421593359399235988;
        /// <summary>
        /// GoldenRatio is (1 + sqrt 5) / 2.
        /// </summary>
        public const double GoldenRatio = 1.6180339887498948482045868343656381177203091798057628621;
        public const double Glaisher = 1.2824271291006226368753425688697917277676889273250011920;
        public const double Khinchin = 2.6854520010653064453097148354817956938203822939944629530;

        #endregion
    }
}
