namespace CyleRa.CoursePlay.Service.RoundSetup {

    /// <summary>
    /// A container for the round setup flow services
    /// </summary>
    public interface IRoundSetupLocator {

        /// <summary>
        /// Exposes the concrete manager type, not an interface.
        /// </summary>
        RoundSetupManager RoundSetupManager { get; }

    }

    /// <summary>
    /// Manages the Round Setup flow.
    /// </summary>
    public interface IRoundSetupFlowCoordinator {

        /// <summary>
        /// Starts the Round Setup flow.
        /// </summary>
        /// <param name="courseId">initializes the round setup flow with the provided courseId</param>
        void BeginRoundSetupFlow(string courseId = "");

        /// <summary>
        /// Ends the Round Setup flow.
        /// </summary>
        void EndRoundSetupFlow();

    }

}
