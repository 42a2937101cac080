/*
 * Declares a callback that hands its implementer a TermTx instance.
 */
namespace Main {
    interface IF_TxBufferInfo
    {
        void NewBufInfo(TermTx termTx);
    }
}
