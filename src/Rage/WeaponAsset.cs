/*
 * Wraps a single 32-bit weapon hash so it can be built from a name (hashed by Game.GetHashKey), a
 * WeaponHash value or a raw uint, and turned back implicitly into uint or WeaponHash. Loading goes
 * through native calls keyed by that hash. Load refuses an asset that IsValid rejects. LoadAndWait
 * adds a rule that it must run inside a game fiber, then calls Load and blocks in
 * AssetLoader.WaitUntilLoaded.
 */
using System;
using System.Runtime.InteropServices;
using Rage.Native;

#nullable enable

namespace Rage
{
    [StructLayout(LayoutKind.Sequential)]
    [Serializable]
    public struct WeaponAsset : IAsset, IHashedAsset
    {
        private uint hash;

        public WeaponAsset(string weaponName)
        {
            hash = Game.GetHashKey(weaponName);
        }

        public WeaponAsset(uint hash)
        {
            this.hash = hash;
        }
        
        public uint Hash => hash;

        /// <summary>
        /// Nothing is cached, so each read queries the native side again with the stored hash.
        /// </summary>
        public bool IsLoaded => Game.CallNative<bool>(0x36E353271F0E90EC, hash);

        public bool IsValid => NativeFunctions.IsHandleFlagged(hash);

        public static implicit operator WeaponAsset(string weaponName)
        {
            return new WeaponAsset(weaponName);
        }

        public static implicit operator WeaponAsset(WeaponHash hash)
        {
            return new WeaponAsset((uint)hash);
        }
        
        public static implicit operator WeaponAsset(uint hash)
        {
            return new WeaponAsset(hash);
        }

        public static implicit operator uint(WeaponAsset asset)
        {
            return asset.hash;
        }

        public static implicit operator WeaponHash(WeaponAsset asset)
        {
            return (WeaponHash)asset.hash;
        }

        public void Dismiss()
        {
            NativeFunctions.InvokeVoidFromUint(hash);
        }

        public void Load()
        {
            if (!IsValid)
            {
                throw new InvalidOperationException("Attempted to load an invalid WeaponAsset");
            }
            
            NativeFunctions.InvokeVoidUintLongPair(hash, 31L, 0L);
        }

        public void LoadAndWait()
        {
            // The fiber check comes first, so a call from outside a fiber throws this error even
            // for an invalid asset; IsValid is then checked a second time inside Load.
            if (!GameFiber.IsInActiveFiber)
            {
                throw new InvalidOperationException("Asset loading and waiting (LoadAndWait) must be done from a fiber, as it blocks processing until it has been loaded.");
            }

            if (!IsValid)
            {
                throw new InvalidOperationException("The asset must be valid!");
            }
            
            Load();
            AssetLoader.WaitUntilLoaded(this, "Asset load");
        }
    }
}
