namespace QEUpdater.Properties
{
    /// <summary>
    /// The updater's resources. Its background art is a blank placeholder PNG embedded beside this
    /// file.
    /// </summary>
    internal class Resources
    {
        internal static global::System.Drawing.Bitmap QE_logo511_225
        {
            get
            {
                return new global::System.Drawing.Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("QEUpdater.Properties.QE_logo511_225.png"));
            }
        }
    }
}
