/*
 * Defines the kinds of transaction and the states one moves through. Both enums number their
 * members from 0 in declared order, so reordering them changes any value stored or sent as an
 * integer.
 */
namespace TransactionMicroservice.Model.Enum
{
    public enum TransactionType
    {
        /// <summary>
        /// Adding amount to account
        /// </summary>
        DEPOSIT,
        /// <summary>
        /// Removing amount from account
        /// </summary>
        WITHDRAWAL,
        /// <summary>
        /// transfer money to another user's account
        /// </summary>
        Transfer
    }

    /// <summary>
    /// PENDING is 0, which is also the default value of any unset field of this type.
    /// </summary>
    public enum TransactionStatus
    {
        /// <summary>
        /// Waiting for approval and on hold
        /// </summary>
        PENDING,
        /// <summary>
        /// Transaction was successful
        /// </summary>
        COMPLETED,
        /// <summary>
        /// Transaction was cancelled
        /// </summary>
        CANCELLED,
        /// <summary>
        /// Transaction is held back and cannot be completed
        /// </summary>
        WITHHELD
    }
}
