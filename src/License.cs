using System;
using System.Windows.Forms;

namespace BriefClips
{
    /// <summary>
    /// Result of checking a registration key, or the stored one when none is passed, against its
    /// policy code and trial period. Read LicenseValid first; invalidLicenseReason is set only on
    /// the failing paths.
    /// </summary>
    class License
    {
        internal string RK;                     // registration key
        internal string PC;                     // valid policy code (not checked policy code from key!)
        internal DateTime FUT;                  // firt use time (for trial license)
        internal int DaysInUse = 0;             // number of days that trial license was used
        internal int DaysRemaining = 0;         // number of days remaining for trial use
        internal int LicensePeriod = 0;         // number of days that this license is valid (-1 means unlimited)
        internal bool LicenseValid = false;     // whether the license is valid or not
        internal string invalidLicenseReason;   //what is the matter with license?

        public License(string regKey, DateTime firstUseTime)
        {
            // An empty or null key falls back to the stored key. Only a null result from that
            // lookup is treated as missing.
            if (string.IsNullOrEmpty(regKey))
                RK = AppSecurity.getRK();
            else
                RK = regKey;

            if (RK == null)
            {
                LicenseValid = false;
                invalidLicenseReason = "A valid registration key is necessary to continue using BriefClips.";
                return;
            }

            // The policy code is derived from the key and must pass validation before its day
            // count is trusted.
            PC = AppSecurity.RegKeyToPolicyCode(RK);

            LicenseValid = AppSecurity.isPolicyCodeValid(PC);

            if (!LicenseValid)
            {
                invalidLicenseReason = "The registration key is not valid.";
                return;
            }

            LicensePeriod = AppSecurity.getDays(PC);

            // A period of -1 means unlimited. DaysRemaining is then -1 too, so callers must not
            // read it as "expired".
            if (LicensePeriod == -1) // unlimitted license
            {
                DaysRemaining = -1;
                LicenseValid = true;
                return;
            }

            FUT = firstUseTime;
            // TimeSpan.Days truncates partial days. Used 29 days and 23 hours counts as 29.
            TimeSpan duration = DateTime.Now.Subtract(FUT);
            DaysInUse = duration.Days;
            DaysRemaining = LicensePeriod - DaysInUse;

            // With a 30-day period, 29 days used leaves 1 and is still valid. On day 30 it leaves
            // 0 and fails. A first use time in the future gives a negative DaysInUse and more days
            // than the period.
            if (DaysRemaining < 1)
            {
                LicenseValid = false;
                invalidLicenseReason = "The trial period has ended. Please purchase a registration key to continue using BriefClips.";
                return;
            }

            LicenseValid = true;

        }
    }
}
