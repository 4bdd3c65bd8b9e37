/*
 * Declares an empty business-layer class whose only constructor does nothing.
 */
namespace TELVANOR.TDLControl.BusinessLayer
{
    public class BusinessLayer
    {
        public BusinessLayer() { }
    }
}
