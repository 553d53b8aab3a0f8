/*
 * Marks an address as a trusted site in the current user's Internet Settings zone map by writing
 * the trusted zone code under the all-protocols value. AddSite splits the address on dots: four
 * parts go to a numbered Ranges slot that also records the address, while two or three parts go
 * under the Domains key, nested by subdomain for three. Keys are opened or created through the
 * GetOrCreateSubKey extension, which needs each parent key to exist already.
 */
using System;
using Microsoft.Win32;

namespace ralroNor
{
    public static class IeTrustedSite
    {
        private const string DOMAINS_KEY = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains";
        private const string RANGES_KEY = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Ranges";
        private const int TRUSTED_SITE_CODE = 2;
        private const string ALL_PROTOCOL = "*";
        private const string RANGE_ADDRESS = ":Range";

        public static void AddSite(String address)
        {
            var segmentList = address.Split(new [] {"."},StringSplitOptions.None);
            if (segmentList.Length == 4)
            {
                AddIpAddress(segmentList);
                return;
            }

            AddDomainName(segmentList);
        }

        private static void AddIpAddress(string[] segmentList)
        {
            var address = segmentList[0] + "." + segmentList[1] + "." + segmentList[2] + "." + segmentList[3];
            var rangeKey = GetRangeKey(address);
            rangeKey.SetValue(ALL_PROTOCOL, TRUSTED_SITE_CODE, RegistryValueKind.DWord);
            rangeKey.SetValue(RANGE_ADDRESS, address, RegistryValueKind.String);
        }

        private static RegistryKey GetRangeKey(string ipAddress)
        {
            var registryKey = Registry.CurrentUser;
            for (int i = 1; i < Int32.MaxValue; i++)
            {
                var subRegistryKey = registryKey.GetOrCreateSubKey(RANGES_KEY, "Range" + i);
                var value = subRegistryKey.GetValue(RANGE_ADDRESS);
                if (value == null)
                {
                    // use empty key
                    return subRegistryKey;
                }

                // Reusing the slot that already holds this address keeps a repeated add from
                // taking a second slot.
                if (Convert.ToString(value) == ipAddress)
                {
                    // use old value
                    return subRegistryKey;
                }
            }

            throw new Exception("No range slot can be used.");
        }

        private static void AddDomainName(String[] segmentList)
        {
            if (segmentList.Length == 2)
            {
                AddTwoSegmentDomainName(segmentList);
                return;
            }

            if (segmentList.Length == 3)
            {
                AddThreeSegmentDomainName(segmentList);
                return;
            }

            // One part, or five or more parts, end up here.
            throw new Exception("Un-supported server address.");
        }

        private static void AddTwoSegmentDomainName(string[] segmentList)
        {
            var registryKey = Registry.CurrentUser;
            var domainNameRegistryKey = segmentList[0] + "." + segmentList[1];
            var subDomainRegistryKey = registryKey.GetOrCreateSubKey(DOMAINS_KEY, domainNameRegistryKey);
            SetDomainNameValue(subDomainRegistryKey);
        }

        private static void AddThreeSegmentDomainName(string[] segmentList)
        {
            var registryKey = Registry.CurrentUser;
            var domainNameRegistryKey = segmentList[1] + "." + segmentList[2];
            registryKey.GetOrCreateSubKey(DOMAINS_KEY, domainNameRegistryKey);

            var subDomainName = segmentList[0];
            var subDomainRegistryKey = registryKey.GetOrCreateSubKey(DOMAINS_KEY + "\\" + domainNameRegistryKey,
                subDomainName);
            SetDomainNameValue(subDomainRegistryKey);
        }

        private static void SetDomainNameValue(RegistryKey subDomainRegistryKey)
        {
            var value = subDomainRegistryKey.GetValue(ALL_PROTOCOL);
            // Writing only when the value is absent or differs leaves an entry that is already
            // trusted untouched.
            if (value == null || Convert.ToInt32(value) != TRUSTED_SITE_CODE)
            {
                subDomainRegistryKey.SetValue(ALL_PROTOCOL, TRUSTED_SITE_CODE, RegistryValueKind.DWord);
            }
        }

    }
}
