namespace PaymentMicroservice.DTOs.AccountDto
{
    public enum AccountType
    {
        /// <summary>
        /// Daily operations
        /// </summary>
        Checking,
        /// <summary>
        /// Savings
        /// </summary>
        Savings,
        /// <summary>
        /// Special checking account for students
        /// </summary>
        Student,
        /// <summary>
        /// Investment account
        /// </summary>
        Investment,
    }
}
