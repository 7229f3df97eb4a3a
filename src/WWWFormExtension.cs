/*
 * AddFieldIfValid omits null or empty values, while AddFieldLowerCase always adds the field and
 * throws on a null value.
 */
using UnityEngine;

namespace MelveLor{
    public static class WWWFormExtension{
        public static void AddFieldIfValid(this WWWForm form, string field, string value, bool lowerCase = false) { if (!string.IsNullOrEmpty(value)) form.AddField(field, lowerCase ? value.ToLower() : value); }
        public static void AddFieldLowerCase(this WWWForm form, string field, string value) { form.AddField(field, value.ToLower()); }
    }
}
