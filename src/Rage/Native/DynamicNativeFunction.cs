/*
 * Lets dynamic code call game natives by name or by "0x" hash. The name is resolved to an address
 * through NativeFunctionRegistry, the arguments are turned into NativeArgument values, the native
 * is called through InvokeByAddress, and the raw result is converted to the requested type. A
 * dynamic method call is handled at once by InvokeNative. A bare member access returns a
 * DynamicNativeProxy, and the call happens only when that proxy is converted, with the target type
 * used as the return type. Argument types and ref/out flags come from private fields of the C#
 * runtime binder. The FieldInfo handles for those fields are looked up on the first
 * TryInvokeMember and kept as instance state, so InvokeNative depends on that call having run.
 * Resolved addresses are cached per name.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.CSharp.RuntimeBinder;
using Rage.Native;

namespace Rage.Native
{
    /// <summary>
    /// Allows dynamic code to call unmanaged natives with arbitrary arguments.
    /// </summary>
    public class DynamicNativeFunction : DynamicObject
    {
        /// <summary>
        /// Shared zero-length argument array, passed to the registry when a native is called with
        /// no argument list, as in the member-access path.
        /// </summary>
        NativeArgument[] EmptyArgs { get; } = new NativeArgument[0];
        /// <summary>
        /// Stays false until the first TryInvokeMember fills in the FieldInfo members below. Until
        /// then they are null, and InvokeNative, GetDynamicArguments and GetGenericArgs all
        /// dereference them.
        /// </summary>
        bool FuncSetup;

        /// <summary>
        /// Runtime type of the first InvokeMemberBinder seen. GetDynamicArguments reads
        /// ArgumentsField only from binders of exactly this type.
        /// </summary>
        private System.Type BinderType;
        private FieldInfo TypeArgs;
        private FieldInfo KeyTypeArguments;
        private FieldInfo ArgumentsField;

        private FieldInfo InfoFlags;
        private FieldInfo ArgsType;

        /// <summary>
        /// Maps the name passed to GetCachedAddress to its resolved address. A zero address is
        /// stored as well, so a name that was not found is not looked up again.
        /// </summary>
        private Dictionary<string, nint> AddressCache = new Dictionary<string, nint>();

        internal DynamicNativeFunction()
        {
        }
        
        /// <summary>
        /// Called when a native member of a dynamic native function is accessed.
        /// </summary>
        /// <param name="binder">The binder for the member.</param>
        /// <param name="result">A proxy that calls the native function when converted to a type.</param>
        public override bool TryGetMember(GetMemberBinder binder, out dynamic result)
        {
            // Nothing is resolved here. The proxy keeps the binder and calls back into
            // TryGetNativeMember once it is converted to a concrete type.
            result = new DynamicNativeProxy(this, null, binder);
            return true;
        }

        

        /// <summary>
        /// Signature used to call a function pointer taken from an entity's info table in
        /// InternalInvoke. It is given the info pointer and a type id, and returns whether the
        /// check passed.
        /// </summary>
        private delegate bool NativeLookupDelegate(IntPtr address, uint typeId);
        /// <summary>
        /// Entry point for the member-access form, reached through DynamicNativeProxy.TryConvert.
        /// returnType is the type the proxy is converted to, and the native is called with no
        /// arguments.
        /// </summary>
        internal bool TryGetNativeMember(GetMemberBinder binder, System.Type returnType, out dynamic result)
        {
            string name = binder.Name;

            // Any name that does not start with AC_, EW_, _ or PRE_ gets a leading underscore. For
            // example, "GetPlayerPed" becomes "_GetPlayerPed", which now contains "_", so
            // GetCachedAddress only uppercases it to "_GETPLAYERPED" instead of converting it to
            // snake case.
            if (!name.StartsWith("AC_"))
            {
                if (!name.StartsWith("EW_"))
                {
                    if (!name.StartsWith("_"))
                    {
                        if (!name.StartsWith("PRE_"))
                        {
                            name = "_" + name;
                        }
                    }
                }
            }

            (string SimplifiedFunction, nint Address) o = GetCachedAddress(name, false);
            // functionName is the string given to the registry. It is null when the address came
            // from the cache or from a hex hash.
            string functionName = o.SimplifiedFunction; nint commandAddress = o.Address;

            // A zero address means the registry had no entry. It is cached before this throw, so
            // later calls with the same name fail the same way without another registry lookup.
            if (commandAddress == IntPtr.Zero)
            {
                throw new InvalidOperationException($"The native function '{name}' does not exist (Converted to string '{functionName}')! Please check the name or address.");
            }

            // null arguments make InternalInvoke pass EmptyArgs, and false turns off the PedTask
            // handling.
            InternalInvoke(commandAddress, returnType, false, functionName, 0, null, out result);
            return true;
        }

        /// <summary>
        /// Called when a dynamic native function is called (invoked like a method).
        /// </summary>
        /// <param name="binder">The binder for the function call.</param>
        /// <param name="args">The arguments passed to the native function.</param>
        /// <param name="result">Any return value from the native function.</param>
        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out dynamic result)
        {
            // Reads private fields of the C# runtime binder by name, under the names of the .NET
            // Framework's binder or, failing those, Mono's. If a runtime changes these internals
            // again, the fields come back null and later GetValue calls throw.
            if (!FuncSetup)
            {
                FuncSetup = true;
                // The remaining lookups try the field names of one runtime's binder and fall back
                // to another's. A field found under neither name is left null.
                BinderType = binder.GetType();
                TypeArgs = BinderType.GetTypeInfo().GetField("_typeArguments", BindingFlags.NonPublic | BindingFlags.Instance) ?? BinderType.GetField("<TypeArguments>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance);
                ArgumentsField = BinderType.GetField("_argumentInfo", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                InfoFlags = BinderType.GetTypeInfo().GetField("_flags", BindingFlags.Instance | BindingFlags.NonPublic) ?? BinderType.GetField("<Flags>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
                // The binder's rule cache, which GetGenericArgs reads as a Dictionary<Type,
                // object> to recover the argument types at the call site.
                KeyTypeArguments = typeof(System.Runtime.CompilerServices.CallSiteBinder).GetTypeInfo().GetField("Key", BindingFlags.Instance | BindingFlags.NonPublic) ?? typeof(System.Runtime.CompilerServices.CallSiteBinder).GetField("Cache", BindingFlags.Instance | BindingFlags.NonPublic);
                // Flags field of each CSharpArgumentInfo, which GetDynamicArguments reads to find
                // ref and out arguments.
                ArgsType = typeof(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo).GetField("_flags", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? typeof(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo).GetField("<Flags>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
            }
            IList<Type> r = (IList<Type>)TypeArgs.GetValue(binder);
            // A null returnType lets InvokeNative choose between an explicit type argument and
            // binder.ReturnType.
            return InvokeNative(binder, null, args, out result);
        }

        /// <summary>
        /// Resolves the return type, finds the address, converts each argument, calls the native,
        /// and then copies ref/out results back into args at their original positions. It is
        /// reached directly from TryInvokeMember or, with a conversion type, from the proxy.
        /// </summary>
        internal unsafe bool InvokeNative(InvokeMemberBinder binder, Type returnType, object[] args, out dynamic result)
        {
            // These are explicit type arguments written at the call site. For example, a call
            // written as Foo<float>(…) gives a list of one, and float becomes the return type,
            // taking precedence over any conversion type.
            IList<Type> retTypeList = (IList<Type>)TypeArgs.GetValue(binder);
            returnType = returnType ?? binder.ReturnType;
            if (retTypeList.Count == 1)
            {
                returnType = retTypeList[0];
                if (returnType == typeof(object))
                {
                    throw new ArgumentException("NativeInvoke: Dynamic return value explicitly set to type 'object'.");
                }
            }
            else if (retTypeList.Count > 1)
            {
                throw new ArgumentException("NativeInvoke: Only one return type is supported.");
            }
            else if (returnType == typeof(object))
            {
                returnType = typeof(void);
            }

            // The binder's own flags are its call flags, where the value of InvokeSpecialName (4)
            // marks a call whose result is discarded. A call whose result is used must not resolve
            // to void, so it is rejected.
            int flags = (int)InfoFlags.GetValue(binder);

            if ((flags & (int)CSharpBinderFlags.InvokeSpecialName) == 0 && returnType == typeof(void))
            {
                throw new InvalidOperationException($"The native function '{binder.Name}' is a lingering function which requires a return value!");
            }
            bool IsPedTask = false;
            uint PedTaskHandle = 0;
            // For a PedTask result, the first argument supplies the handle, either from a valid
            // Ped or from a boxed uint. A boxed int such as 5 fails the unboxing cast and is
            // reported as an ArgumentException, while 5u works.
            if (returnType == typeof(PedTask))
            {
                IsPedTask = true;

                object retB = args[0];
                Ped bP = retB as Ped;
                if (bP != null && bP.IsValid)
                {
                    PedTaskHandle = bP.Handle.Value;
                }
                else
                {
                    try { PedTaskHandle = (uint)retB; } catch (Exception) { throw new ArgumentException($"The PedTask was invalid or the Ped handle couldn't be grabbed."); }
                }

                // From here the native is called as if it returned nothing. The Ped or handle
                // stays in args and is still marshalled like any other argument.
                returnType = typeof(void);
            }

            (string SimplifiedFunction, nint Address) o = GetCachedAddress(binder.Name, IsPedTask);
            // IsPedTask makes GetCachedAddress return the registry-style name even on a cache hit.
            string functionName = o.SimplifiedFunction; nint commandAddress = o.Address;
            if (commandAddress == IntPtr.Zero)
            {
                throw new InvalidOperationException($"The native function '{binder.Name}' does not exist (Converted to string '{functionName}')! Please check the name or address.");
            }
            // From here a void call is invoked as int, so InternalInvoke sees a non-void type and
            // returns the native's int result as a converted value.
            if (returnType == typeof(void))
            {
                returnType = typeof(int);
            }
            // argumentInfo runs parallel to args: entry i describes args[i].
            ArgumentDescriptor[] argumentInfo = GetDynamicArguments(binder);
            // This list can grow longer than args, because vector and quaternion types each expand
            // into several float arguments.
            List<NativeArgument> nativeArguments = new List<NativeArgument>(16);

            // Pairs each ref/out buffer with its index in args. It is created only when such an
            // argument occurs.
            List<KeyValuePair<NativeArgument, int>> MarshalBack = null;

            for (int i = 0; i < args.Length; i++)
            {
                NativeArgument currentArg = null;
                object dynArg = args[i];
                ArgumentDescriptor info = argumentInfo[i];
                Type argType = info.ArgumentType;
                // Ref and out arguments must be value types, or Entity or one of its subclasses.
                // Any other reference type throws.
                if (info.IsRef || info.IsOut)
                {
                    bool IsEntity = false;
                    if (!argType.IsValueType)
                    {
                        IsEntity = (argType == typeof(Entity) || argType.IsSubclassOf(typeof(Entity)));

                        if (!IsEntity)
                        {
                            throw new ArgumentException(@"The dynamic native method does not support passing reference/structs as an argument. [argument " + i + ": '" + argType.FullName);
                        }
                    }
                    
                    if (MarshalBack == null)
                    {
                        MarshalBack = new List<KeyValuePair<NativeArgument, int>>();
                    }

                    if (IsEntity)
                    {
                        // An entity is passed by reference as a 4-byte buffer holding its handle,
                        // or 0 when the variable is null.
                        NativePointer pointer = new NativePointer(sizeof(int));
                        Entity ent = (Entity)dynArg;
                        *((int*)pointer.Pointer) = ReferenceEquals(ent, null) ? 0 : (int)ent.Handle.Value;
                        currentArg = new NativeArgument(pointer);
                    }
                    else
                    {
                        // Any other ref/out value is copied into a zeroed buffer sized by
                        // Marshal.SizeOf of its current boxed value.
                        NativePointer pointer = new NativePointer(Marshal.SizeOf(dynArg));
                        Marshal.StructureToPtr(dynArg, pointer.Address, false);

                        currentArg = new NativeArgument(pointer);
                    }
                    // The buffer is read again after the call, so it must stay referenced until
                    // the copy-back loop.
                    MarshalBack.Add(new KeyValuePair<NativeArgument, int>(currentArg, i));
                     
                }
                else
                {
                    // Dispatch uses the static type recorded for the call site, not the runtime
                    // type of dynArg, and the casts below unbox to exactly that type.
                    if (argType == typeof(int))
                    {
                        currentArg = new NativeArgument((int)dynArg);
                    }
                    else if (argType == typeof(uint))
                    {
                        currentArg = new NativeArgument((uint)dynArg);
                    }
                    else if (argType == typeof(float))
                    {
                        currentArg = new NativeArgument((float)dynArg);
                    }
                    else if (argType == typeof(bool))
                    {
                        currentArg = new NativeArgument((bool)dynArg);
                    }
                    else if (argType == typeof(IntPtr))
                    {
                        currentArg = new NativeArgument((IntPtr)dynArg);
                    }
                    else if (argType == typeof(string))
                    {
                        currentArg = new NativeArgument(new NativeString((string)dynArg));
                    }
                    else if (argType == typeof(NativeString))
                    {
                        currentArg = new NativeArgument((NativeString)dynArg);
                    }
                    else if (argType == typeof(Vector3))
                    {
                        // A Vector3 such as (1, 2, 3) adds three float arguments. continue skips
                        // the single add at the end of the loop.
                        Vector3 v = (Vector3)dynArg;
                        nativeArguments.Add(new NativeArgument(v.X));
                        nativeArguments.Add(new NativeArgument(v.Y));
                        nativeArguments.Add(new NativeArgument(v.Z));
                        continue;
                    }
                    else if (argType == typeof(Rotator))
                    {
                        // A rotator is passed in the order Pitch, Roll, Yaw.
                        Rotator r = (Rotator)dynArg;
                        nativeArguments.Add(new NativeArgument(r.Pitch));
                        nativeArguments.Add(new NativeArgument(r.Roll));
                        nativeArguments.Add(new NativeArgument(r.Yaw));
                        continue;
                    }
                    else if (argType == typeof(Vector2))
                    {
                        // A Vector2 adds two floats, X then Y.
                        Vector2 v = (Vector2)dynArg;
                        nativeArguments.Add(new NativeArgument(v.X));
                        nativeArguments.Add(new NativeArgument(v.Y));
                        continue;
                    }
                    else if (argType == typeof(Vector4))
                    {
                        // A Vector4 adds four floats, X, Y, Z, W.
                        Vector4 v = (Vector4)dynArg;
                        nativeArguments.Add(new NativeArgument(v.X));
                        nativeArguments.Add(new NativeArgument(v.Y));
                        nativeArguments.Add(new NativeArgument(v.Z));
                        nativeArguments.Add(new NativeArgument(v.W));
                        continue;
                    }
                    else if (argType == typeof(Quaternion))
                    {
                        // A quaternion adds four floats, X, Y, Z, W.
                        Quaternion q = (Quaternion)dynArg;
                        nativeArguments.Add(new NativeArgument(q.X));
                        nativeArguments.Add(new NativeArgument(q.Y));
                        nativeArguments.Add(new NativeArgument(q.Z));
                        nativeArguments.Add(new NativeArgument(q.W));
                        continue;
                    }
                    else if(argType.GetInterface(typeof(IHandleable).FullName) != null)
                    {
                        currentArg = new NativeArgument((IHandleable)dynArg);
                    }
                    else if (argType == typeof(PoolHandle))
                    {
                        currentArg = new NativeArgument(((PoolHandle)dynArg).Value);
                    }
                    else if (argType == typeof(NativeArgument))
                    {
                        currentArg = (NativeArgument)dynArg;
                    }
                    else
                    {
                        // For any other type, the code looks for a public implicit conversion
                        // operator on NativeArgument that takes exactly argType. Without one, the
                        // argument is rejected.
                        MethodInfo constructor = typeof(NativeArgument).GetMethod("op_Implicit", BindingFlags.Static | BindingFlags.Public, null, new Type[] { argType }, null);
                        if (constructor == null)
                        {
                            throw new ArgumentException("The dynamic native method does not support passing input argument " + (i + 1).ToString() + " as type '" + argType.FullName);
                        }
                        currentArg = (NativeArgument)constructor.Invoke(null, new object[] { dynArg });
                    }
                }
                if (currentArg != null)
                {
                    nativeArguments.Add(currentArg);
                }
            }

            // The call happens only after every argument has been built. The ref/out buffers are
            // still alive because MarshalBack references their NativeArgument.
            InternalInvoke(commandAddress, returnType, IsPedTask, functionName, PedTaskHandle, nativeArguments, out result);


            // Copy-back stage: each ref/out result replaces args[index], converted to the declared
            // argument type.
            if (MarshalBack != null)
            {
                for (int j = 0; j < MarshalBack.Count; j++)
                {
                    KeyValuePair<NativeArgument, int> pair = MarshalBack[j];
                    NativeArgument nativeArg = pair.Key;
                    int index = pair.Value;

                    Type argType = argumentInfo[index].ArgumentType;
                    if (argType == typeof(Entity) || argType.IsSubclassOf(typeof(Entity)))
                    {
                        // The native wrote a handle into the 4-byte buffer, and it is read back as
                        // uint.
                        uint handle = *((uint*)(void*)nativeArg.NativeValue);
                        // A handle that fails validation for the declared type sets the argument
                        // to null.
                        if (Entity.IsHandleValid(argType, handle))
                        {
                            Entity ent = null;
                            if (argType == typeof(Ped))
                            {
                                ent = World.GetPedByHandle(handle);
                            }
                            else if (argType == typeof(Vehicle))
                            {
                                ent = World.GetVehicleByHandle(handle);
                            }
                            else if (argType == typeof(Prop))
                            {
                                ent = World.GetPropByHandle(handle);
                            }
                            else
                            {
                                ent = World.GetEntityByHandle<Entity>(handle);
                            }
                            if (ent != null)
                            {
                                Type handleType = ent.GetType();
                                // The resolved object must be the declared type or one of its
                                // subclasses. Otherwise the call fails instead of returning a
                                // mismatched entity.
                                if (handleType != argType && !handleType.IsSubclassOf(argType))
                                {
                                    throw new ArgumentException(@"The grabbed entity does not match the expected type set in the arguments! Are you using the correct types in the arguments? Argument: '" + index + "', Given Type '" + argType.FullName + "', True Type '" + handleType.FullName + "'.");
                                }
                            }
                            args[index] = ent;
                        }
                        else
                        {
                            args[index] = null;
                        }
                    }
                    else
                    {
                        // Value types are read back from their buffer and converted to the
                        // declared type.
                        object value = Marshal.PtrToStructure(nativeArg.NativeValue, argType);
                        args[index] = System.Convert.ChangeType(value, argType);
                    }
                }
            }
            return true;
        }

        #region Helper Methods
        /// <summary>
        /// Calls the native and converts its raw return value according to returnType. Game object
        /// types are looked up in the entity pool by handle, and other types go through
        /// Convert.ChangeType.
        /// </summary>
        unsafe void InternalInvoke(nint address, Type returnType, bool IsPedTask, string naType, uint PedTaskHandle,  ICollection<NativeArgument> nativeArguments, out dynamic result)
        {
            bool isVoid = returnType == typeof(void);
            var saveT = returnType;
            // Any type implementing IHandleable is invoked as uint, because the native returns a
            // handle that is wrapped afterwards.
            if (returnType.GetInterface(typeof(IHandleable).FullName) != null) 
            {
                saveT = typeof(uint);
            }

            object ret;
            // The member-access path passes null arguments, which become the shared empty array.
            if (nativeArguments == null)
            {
                ret = NativeFunctionRegistry.InvokeByAddress(address, saveT, EmptyArgs);
            }
            else
            {
                ret = NativeFunctionRegistry.InvokeByAddress(address, saveT, nativeArguments.ToArray());
            }

            if (IsPedTask)
            {
                if (string.IsNullOrWhiteSpace(naType))
                {
                    throw new ArgumentException($@"PedTask argument grabbing has failed! No native function.");
                }
                throw new NotImplementedException();
            }

            if (isVoid)
            {
                result = null;
                return;
            }
            // For the base Entity type, the concrete kind is found from the pool entry. A check
            // function, taken from the info object's table at offset 8, is called with a type id.
            // If the check passes, the byte at offset 0x28 selects the kind: 3 is a vehicle, 4 a
            // ped and 5 a prop. Any other result, including a failed check, leaves entity null and
            // throws.
            if (returnType == typeof(Entity))
            {
                var handle = (uint)ret;
                object entity = null;
                IntPtr infoPtr = IntPtr.Zero;

                EntityPoolStruct* entityPool = (EntityPoolStruct*)GameEngine.State.GetPool(OptionKind.OptionD);
                if (entityPool != null)
                {
                    FunctionTable* entityInfo = (FunctionTable*)entityPool->GetAddress(handle);
                    if (entityInfo != null)
                    {
                        infoPtr = (IntPtr)(void*)entityInfo->Callback;
                        // Reads the table pointer stored at the start of the info object, then the
                        // function pointer eight bytes into that table, and calls it. A false
                        // result clears infoPtr, which counts as not found.
                        if (!Marshal.GetDelegateForFunctionPointer<NativeLookupDelegate>(
                            Marshal.ReadIntPtr(Marshal.ReadIntPtr(infoPtr) + 8))(
                            infoPtr, 0x9423CDDB)
                        ) { infoPtr = IntPtr.Zero; }
                    }
                }

                if (infoPtr != IntPtr.Zero)
                {
                    var etype = Marshal.ReadByte(infoPtr + 0x28);
                    if (etype == 3)
                    {
                        entity = EntityPool.GetVehicle(handle);
                    }
                    else if (etype == 4)
                    {
                        entity = EntityPool.GetPed(handle);
                    }
                    else if (etype == 5)
                    {
                        entity = EntityPool.GetProp(handle);
                    }
                }

                if (entity == null)
                {
                    throw new ArgumentException(@"Invalid argument", @"Could not find the Entity in the Pool!");
                }

                result = entity;
            }
            else if (returnType == typeof(Ped))
            {
                // Unlike the Entity case, an invalid handle for a specific type gives null instead
                // of throwing.
                uint handle = (uint)ret;
                if (Entity.IsHandleValid(returnType, handle))
                {
                    result = EntityPool.GetPed(handle);
                }
                else
                {
                    result = null;
                }
            }
            else if (returnType == typeof(Vehicle))
            {
                uint handle = (uint)ret;
                if (Entity.IsHandleValid(returnType, handle))
                {
                    result = EntityPool.GetVehicle(handle);
                }
                else
                {
                    result = null;
                }
            }
            else if (returnType == typeof(Prop))
            {
                uint handle = (uint)ret;
                if (Entity.IsHandleValid(returnType, handle))
                {
                    result = EntityPool.GetProp(handle);
                }
                else
                {
                    result = null;
                }
            }
            else if (returnType == typeof(Blip))
            {
                // Blips are validated against typeof(Blip) and then fetched from the blip pool.
                uint handle = (uint)ret;
                if (Entity.IsHandleValid(typeof(Blip), handle))
                {
                    result = EntityPool.GetBlip(handle);
                }
                else
                {
                    result = null;
                }
            }
            else if (returnType == typeof(PedGroup))
            {
                uint handle = (uint)ret;
                if (Entity.IsHandleValid(returnType, handle))
                {
                    result = EntityPool.GetPedGroup(handle);
                }
                else
                {
                    result = null;
                }
            }
            else
            {
                // All other types go through Convert.ChangeType. For example, an int result
                // requested as float converts to a float, and an unconvertible pairing throws.
                result = System.Convert.ChangeType(ret, returnType);
            }
        }

        /// <summary>
        /// Returns the name given to the registry together with the address. A "0x" string is
        /// parsed as a hash and resolved through GetMappedAddress, with a null name. Any other name
        /// without an underscore is converted by ToUpperSnakeCase, and a name with one is only
        /// uppercased.
        /// </summary>
        private (string SimplifiedFunction, nint Address) GetCachedAddress(string name, bool IsPedTask)
        {
            string SimplifiedFunction = name;
            string newString = null;
            nint addy = IntPtr.Zero;
            // On a cache hit, the name is rebuilt only for PedTask calls, so an ordinary repeated
            // call returns (null, address).
            if (AddressCache.ContainsKey(SimplifiedFunction))
            {
                addy = AddressCache[SimplifiedFunction];
                if (IsPedTask)
                {
                    if (!SimplifiedFunction.Contains("_"))
                    {
                        newString = NativeFunctionRegistry.ToUpperSnakeCase(SimplifiedFunction);
                    }
                    else
                    {
                        newString = SimplifiedFunction.ToUpper();
                    }
                }
            }
            else
            {
                ulong stripHash = 0ul;
                // For example, "0x1A2B" parses to 0x1A2B. A parse failure, or a value of 0, makes
                // the string be treated as a name instead.
                if (SimplifiedFunction.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase) 
                    && !ulong.TryParse(SimplifiedFunction.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out stripHash)) 
                    stripHash = 0ul;
                if (stripHash == 0ul) 
                {                    
                    if (!SimplifiedFunction.Contains("_"))
                    {
                        newString = NativeFunctionRegistry.ToUpperSnakeCase(SimplifiedFunction);
                    }
                    else
                    {
                        newString = SimplifiedFunction.ToUpper();
                    }
                    addy = NativeFunctionRegistry.GetAddressByName(newString);
                }
                else
                {
                    addy = NativeFunctionRegistry.GetMappedAddress(stripHash);
                }
                // The entry is stored under the original string, whether or not the lookup
                // succeeded.
                AddressCache.Add(SimplifiedFunction, addy);
            }

            return (newString, addy);
        }

        /// <summary>
        /// Builds one descriptor per call argument by combining the types from GetGenericArgs with
        /// the ref/out flags stored in the binder's argument info list.
        /// </summary>
        private ArgumentDescriptor[] GetDynamicArguments(InvokeMemberBinder binder)
        {
            if (binder.CallInfo.ArgumentCount < 1)
            {
                return new ArgumentDescriptor[0];
            }
            List<ArgumentDescriptor> argumentDefinitions = new List<ArgumentDescriptor>();
            Type[] args = GetGenericArgs(binder);
            // A binder of another runtime type may not have the reflected field, so every argument
            // is treated as passed by value.
            if (binder.GetType() != BinderType)
            {
                for (int j = 0; j < binder.CallInfo.ArgumentCount; j++)
                {
                    argumentDefinitions.Add(new ArgumentDescriptor(args[j], false, false));
                }
                return argumentDefinitions.ToArray();
            }
            FieldInfo fInfo = ArgumentsField;
            if (fInfo == null)
            {
                return null;
            }

            // The rest of the arguments
            IList<Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo> csharpArgumentInfo = (IList<Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo>)fInfo.GetValue(binder);
            // Entry 0 of the binder's argument info describes the receiver, so argument info i
            // pairs with type i - 1.
            for (int i = 1; i < csharpArgumentInfo.Count; i++)
            {
                Type argType = args[i - 1];
                Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo argInfo = csharpArgumentInfo[i];
                Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags paramFlags = (Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags)ArgsType.GetValue(argInfo);

                bool IsRef = paramFlags.HasFlag(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.IsRef);
                bool IsOut = paramFlags.HasFlag(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.IsOut);

                ArgumentDescriptor argDef = new ArgumentDescriptor(argType, IsRef, IsOut);
                argumentDefinitions.Add(argDef);
            }
            return argumentDefinitions.ToArray();
        }

        /// <summary>
        /// Recovers the static argument types from the first delegate in the call site's rule
        /// cache, whose parameters include the typed arguments.
        /// </summary>
        private Type[] GetGenericArgs(InvokeMemberBinder binder)
        {
            if (binder.CallInfo.ArgumentCount < 1)
            {
                return new Type[0];
            }
            // Only the first value of the binder's cache dictionary is used.
            object genericDictValue = ((Dictionary<Type, object>)KeyTypeArguments.GetValue(binder)).First().Value;

            Type ruleCacheType = genericDictValue.GetType();
            // The delegate array is read from whichever of the two field names exists, and its
            // element 0 is taken.
            Delegate necessaryDelegate = (Delegate)((Array)(System.Reflection.IntrospectionExtensions.GetTypeInfo(ruleCacheType).GetField("_targets", BindingFlags.Instance | BindingFlags.NonPublic) ?? ruleCacheType.GetField("_rules", BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(genericDictValue)).GetValue(0);

            ParameterInfo[] constU = necessaryDelegate.Method.GetParameters();

            Type[] types = new Type[binder.CallInfo.ArgumentCount];

            // The first three delegate parameters come before the call's arguments. Parameter i
            // maps to argument i - 3, and by-ref types such as ref int are unwrapped to int.
            for (int i = 3; i < constU.Length; i++)
            {
                Type type = constU[i].ParameterType;
                if (type.IsByRef)
                {
                    type = type.GetElementType();
                }
                types[i - 3] = type;
            }
            return types;
        }

        #endregion
    }
}

/// <summary>
/// Deferred native call. Converting it to a type performs the call with that type as the return
/// type, and most other dynamic operations on it throw an InvalidOperationException describing the
/// intended usage.
/// </summary>
internal class DynamicNativeProxy : DynamicObject
{
    internal DynamicNativeProxy(DynamicNativeFunction outerInstance, object[] args, InvokeMemberBinder binder)
    {
        this.outerInstance = outerInstance;
        this.binder = binder;
        this.args = args;
    }

    internal DynamicNativeProxy(DynamicNativeFunction outerInstance, object[] args,
        GetMemberBinder getMemberBinder)
    {
        this.outerInstance = outerInstance;
        this.getMemberBinder = getMemberBinder;
        this.args = args;
    }
    
    public Type GetType()
    {
        throw_exception();
        return null;
    }

    public override string ToString()
    {
        throw_exception();
        return "InternalFunctionSetup";
    }

    public override bool Equals(object obj)
    {
        throw_exception();
        return false;
    }

    /// <summary>
    /// The conversion target becomes the return type. For example, (int)NativeFunction.Natives.Foo
    /// calls Foo and converts its result to int. Whichever binder the proxy was built with decides
    /// the path.
    /// </summary>
    public override bool TryConvert(ConvertBinder binder, out dynamic result)
    {
        Type cast = binder.Type;
        if (this.binder != null)
        {
            return outerInstance.InvokeNative(this.binder, cast, args, out result);
        }
        if (getMemberBinder != null)
        {
            return outerInstance.TryGetNativeMember(getMemberBinder, cast, out result);
        }
        return base.TryConvert(binder, out result);
    }


    public override bool TryBinaryOperation(BinaryOperationBinder binder, dynamic otherType, out dynamic result)
    {
        throw new NotImplementedException("The native '" + getMemberBinder.Name + "' operated on another type that is not supported.");
    }

    public override bool TryUnaryOperation(UnaryOperationBinder binder, out dynamic rResult)
    {
        throw new NotImplementedException("The native '" + getMemberBinder.Name + "' operated on a single type that is not supported.");
    }

    /// <summary>
    /// Returning false makes the runtime binder report a missing member instead of the usage
    /// message.
    /// </summary>
    public override bool TryGetMember(GetMemberBinder binder, out dynamic result)
    {
        result = null;
        return false;
    }

    public override bool TrySetMember(SetMemberBinder binder, object value)
    {
        throw_exception();
        return false;
    }

    public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out dynamic result)
    {
        throw_exception();
        result = null;
        return false;
    }

    public override bool TryDeleteMember(DeleteMemberBinder binder)
    {
        throw_exception();
        return false;
    }

    public override bool TryInvoke(InvokeBinder binder, object[] args, out dynamic result)
    {
        throw_exception();
        result = null;
        return false;
    }

    public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out dynamic result)
    {
        throw_exception();
        result = null;
        return false;
    }

    public override bool TrySetIndex(SetIndexBinder binder, object[] indexes, object value)
    {
        throw_exception();
        return false;
    }

    public override bool TryDeleteIndex(DeleteIndexBinder binder, object[] indexes)
    {
        throw_exception();
        return false;
    }

    /// <summary>
    /// Shared by the overrides that reject an operation, so they all fail with the same usage hint.
    /// </summary>
    private void throw_exception()
    {
        throw new InvalidOperationException("This magic dynamic function is meant to be used as something like: var unk = NativeFunction.Ad_Hoc.UNK_WEAPON_COMPONENT_IS_VISIBLE(10370336312851573992uL)();");
    }

    /// <summary>
    /// Each constructor sets exactly one of the two binders, and TryConvert checks binder first.
    /// </summary>
    readonly DynamicNativeFunction outerInstance;
    private readonly InvokeMemberBinder binder;
    private readonly GetMemberBinder getMemberBinder;
    private readonly object[] args;
}

/// <summary>
/// Immutable description of one call argument: its static type and whether it was passed with ref
/// or out.
/// </summary>
internal struct ArgumentDescriptor
{
    #region Ctor and Fields

    private readonly Type type;
    private readonly bool isRef;
    private readonly bool isOut;

    internal ArgumentDescriptor(Type Type, bool IsRef, bool IsOut)
    {
        type = Type;
        isRef = IsRef;
        isOut = IsOut;
    }
    

    #endregion

    internal Type ArgumentType => type;

    internal bool IsRef => isRef;

    internal bool IsOut => isOut;

    /// <summary>
    /// Renders, for example, "System.Int32 (ref)". When both flags are set, ref is shown.
    /// </summary>
    public override string ToString()
    {
        return (type != null ? type.FullName : "null") + (IsRef ? " (ref)" : IsOut ? " (out)" : string.Empty);
    }
}
