/*
 * Internal enumeration of nineteen members numbered implicitly in declaration order, so Pressure
 * is 0 and SurfaceTension 18.
 */
namespace SelneRo.Roles
{
    /// <summary>
    /// Mock repository.
    /// </summary>
    internal enum MockRepository
    {
        /// <summary>
        /// Inserting or reordering members shifts the numeric value of every later one.
        /// </summary>
        Pressure,
        BubbleTemp,
        DewTemp,
        LiquidDensity,
        VaporVolume,
        LiquidEnthalpy,
        VaporEnthalpy,
        LiquidEntropy,
        VaporEntropy,
        LiquidSpecificHeat,
        VaporSpecificHeat,
        VaporCpOverCv,
        LiquidVelocityOfSound,
        VaporVelocityOfSound,
        LiquidDynamicViscosity,
        VaporDynamicViscosity,
        LiquidThermalCond,
        VaporThermalCond,
        SurfaceTension
    }
}
