/*
 * Holds the authorization part of a logon response: an expiry timestamp, several count fields and
 * two string identifiers, all as plain settable properties. IsExpired works out an expiry verdict
 * from expire_time each time it is read. Equals compares every stored property, so two instances
 * filled from the same data compare equal. LogonResponseData creates one instance of this type in
 * its constructor and exposes it through its auth property.
 */
using System;
using System.Runtime.CompilerServices;

namespace CommonRegister.Models.HttpJsons
{
    public class LogonAuthData
    {
        /// <summary>
        /// IsExpired reads this as a count of seconds since 1970-01-01.
        /// </summary>
        public ulong expire_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public int pcs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public int used_pcs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public int total_pcs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public int devices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public int used_devices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public int total_devices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string kit_reg_code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string parent_pid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// This is derived on every read and is not stored, so Equals does not compare it.
        /// </summary>
        public bool IsExpired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var expireSeconds = expire_time;
                // A zero value is treated as having no expiry date, so such a record never reports
                // expired.
                if (expireSeconds == 0ul) return false;
                // The epoch is converted to local time so it can be compared with DateTime.Now,
                // which is also local. For example, expire_time 86400 gives a moment one day after
                // the epoch, and any moment after that returns true.
                var epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                var expireDate = epoch.AddSeconds(expireSeconds);
                return DateTime.Now > expireDate;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // This requires the exact same runtime type, so an instance of a derived type never
            // equals a base instance, even when all fields match.
            if (GetType() != obj.GetType()) return false;
            var other = obj as LogonAuthData;
            if (other == null) return base.Equals(obj);
            if (expire_time != other.expire_time || pcs != other.pcs) return false;
            if (total_pcs != other.total_pcs || used_pcs != other.used_pcs) return false;
            if (devices != other.devices) return false;
            if (total_devices != other.total_devices || used_devices != other.used_devices) return false;
            // The string == operator compares content, and two null strings count as equal.
            if (parent_pid != other.parent_pid) return false;
            return kit_reg_code == other.kit_reg_code;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogonAuthData()
        {
        }
    }
}
