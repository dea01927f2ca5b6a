namespace SOLVEFEN.TimApi.Constants {
    /// <summary>
    /// Notifications to the ECR. Zero means no sleep or wake information yet.
    /// </summary>
    public enum SleepModeStatus {
        Unknown         = 0, //!< No wakeup information available
        EnteringSleep   = 1, //!< Notification to ECR that TIM will go to sleep
        WakingUp        = 2, //!< Notification to ECR that TIM woke up again
    }
}
