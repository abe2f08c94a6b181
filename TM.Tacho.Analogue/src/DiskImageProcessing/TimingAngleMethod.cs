namespace TM.Tacho.Analogue.DiskImageProcessing
{
    /// <summary>
    /// Mark is not tested in the choice below, so any value other than Centre uses the edge result.
    /// </summary>
    internal enum TimingAngleMethod
    {
        Centre,        // find timing angle using the top of the centre pear
        Edge,          // find timing angle using edge marks
        Mark
    }
}
