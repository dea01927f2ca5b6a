/*
 * Enumerates kinds of VAS info list, with Unknown as zero.
 */
namespace SOLVEFEN.TimApi.Constants {
    public enum VasInfoListType {
        Unknown     = 0,
        WolMatch    = 1,
        WolProgram  = 2,
        Twint       = 3
    }
}
