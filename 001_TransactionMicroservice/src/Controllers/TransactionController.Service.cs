/*
 * Partial TransactionController half that takes ITransactionService through its primary
 * constructor and stores it.
 */
using TransactionMicroservice.Services;

namespace TransactionMicroservice.Controllers
{
    public partial class TransactionController(ITransactionService transactionService)
    {
        private readonly ITransactionService _transactionService = transactionService;
    }
}
