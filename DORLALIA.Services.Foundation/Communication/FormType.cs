/*
 * Lists four form kinds, numbered 0 to 3 in order, marked for TypeScript generation.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.Communication
{
    [TypeScriptEnum]
    public enum FormType
    {
        Form,
        Survey,
        StoreSurvey,
        Store
    }
}
