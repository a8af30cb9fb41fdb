/*
 * Exposes two static read-only integers, a timeout and a version, both set to 2.
 */
using System;
namespace ESSMobile
{
    public static class Constants
    {
        public static readonly int TimeOut = 2;
        public static readonly int Version = 2;
    }
}
