namespace PaymentMicroservice.Model.Enum
{
    public enum PaymentStatus
    {
        /// <summary>
        /// Pending payment
        /// </summary>
        Pending,
        /// <summary>
        /// Completed payment
        /// </summary>
        Completed,
        /// <summary>
        /// Cancelled payment
        /// </summary>
        Cancelled
    }
}
