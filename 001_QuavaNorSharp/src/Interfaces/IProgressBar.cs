namespace  QuavaNorSharp.Interfaces
{
    /// <summary>
    /// Interface for the ProgressBar
    /// </summary>
    public interface IProgressBar
    {
        /// <summary>
        /// Starts the progress bar.
        /// </summary>
        /// <param name="displayMessage">The display message.</param>
        /// <param name="steps">The steps.</param>
        void Start(string displayMessage, int steps);

        /// <summary>
        /// Stops the progress bar
        /// </summary>
        void Stop();

        /// <summary>
        /// Advances the progress bar
        /// </summary>
        /// <param name="steps"></param>
        void Progress(uint steps);

        /// <summary>
        /// Advances the progress bar by one step
        /// </summary>
        void Progress();
    }
}
