/*
 * Lets an implementer receive a TermTx object through NewBufInfo.
 */
namespace Main
{
    interface IF_TxBufferInfo
    {
        void NewBufInfo(TermTx termTx);
    }
}
