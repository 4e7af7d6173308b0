using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;

namespace Rage
{
    /// <summary>
    /// Interface for referencing a model by it's name or hash value.
    /// </summary>
    [Serializable]
    public unsafe struct Model : IAsset, IHashedAsset, IValidatable
    {
        #region Fields

        // backing fields for global arrays
        [NonSerialized] private static SlotState*[] allModelInfos = null;
        [NonSerialized] private static SlotState*[] vehicleModelInfos = null; // vehicles
        [NonSerialized] private static SlotState*[] pedModelInfos = null; // peds
        [NonSerialized] private static SlotState*[] objectModelInfos = null; // objects
        [NonSerialized] private static SlotState*[] miscModelInfos = null;

        [NonSerialized] private static Dictionary<uint, string> allNames = null; // All
        [NonSerialized] private static Dictionary<uint, string> vehicleNames = null; // Vehicles
        [NonSerialized] private static Dictionary<uint, string> pedNames = null; // Peds
        [NonSerialized] private static Dictionary<uint, string> propNames = null; // Props

        [NonSerialized] private static Model[] ambientPedModels = null;

        /// <summary>The hash value.</summary>
        private uint hash;

        /// <summary>
        /// Determines if the <see cref="Model"/> is a horse.
        /// </summary>
        public bool IsHorse
        {
            get
            {
                // Only a ped can count as a horse; the check also needs the model info to exist.
                if (!IsPed)
                {
                    return false;
                }

                var modelPed = GetModelInfo();
                return modelPed != null && modelPed->HasHandle;
            }
        }

        #endregion

        #region Static Constructor

        private static void OnInitialized()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static Model()
        {
            InitializeModelData();
            OnInitialized();
        }

        #endregion

        #region Static Properties
        
        /// <summary>
        /// Gets all of the models that exist within the rpf files as well as within the game.
        /// </summary>
        public static Model[] AllModels
        {
            get
            {
                var models = new List<Model>();
                // Null slots and models that fail IsValid are skipped, so the result can be
                // shorter than the backing array; a new array is built on every call.
                for (int i = 0; i < allModelInfos.Length; i++)
                {
                    var model = allModelInfos[i];
                    if (model != null)
                    {
                        var hash = model->SequenceNumber;
                        var modelInfo = new Model(hash);
                        if (modelInfo.IsValid)
                        {
                            models.Add(modelInfo);
                        }
                    }
                }
                return models.ToArray();
            }
        }

        /// <summary>
        /// Gets all of the models that exist within the rpf files as well as within the game which are vehicles.
        /// </summary>
        public static Model[] VehicleModels
        {
            get
            {
                var models = new List<Model>();
                for (int i = 0; i < vehicleModelInfos.Length; i++)
                {
                    var model = vehicleModelInfos[i];
                    if (model != null)
                    {
                        var hash = model->SequenceNumber;
                        var modelInfo = new Model(hash);
                        if (modelInfo.IsValid)
                        {
                            models.Add(modelInfo);
                        }
                    }
                }
                return models.ToArray();
            }
        }

        /// <summary>
        /// Gets all of the models that exist within the rpf files as well as within the game which are peds.
        /// </summary>
        public static Model[] PedModels
        {
            get
            {
                var models = new List<Model>();
                for (int i = 0; i < pedModelInfos.Length; i++)
                {
                    var model = pedModelInfos[i];
                    if (model != null)
                    {
                        var hash = model->SequenceNumber;
                        var modelInfo = new Model(hash);
                        if (modelInfo.IsValid)
                        {
                            models.Add(modelInfo);
                        }
                    }
                }
                return models.ToArray();
            }
        }

        /// <summary>
        /// Gets all of the models that exist within the rpf files as well as within the game which are objects.
        /// </summary>
        public static Model[] ObjectModels
        {
            get
            {
                var models = new List<Model>();
                for (int i = 0; i < objectModelInfos.Length; i++)
                {
                    var model = objectModelInfos[i];
                    if (model != null)
                    {
                        var hash = model->SequenceNumber;
                        var modelInfo = new Model(hash);
                        if (modelInfo.IsValid)
                        {
                            models.Add(modelInfo);
                        }
                    }
                }
                return models.ToArray();
            }
        }

        /// <summary>
        /// Gets a random <see cref="Model"/> that is a ped.
        /// </summary>
        public static Model RandomAmbientPedModel
        {
            get
            {
                // The ambient list is built once and cached; models or names added later are not
                // picked up.
                if (ambientPedModels == null)
                {
                    List<Model> models = new List<Model>();
                    Model[] array = PedModels;

                    foreach (Model item in array)
                    {
                        if (item.IsValid && item.IsPed)
                        {
                            string name = item.Name;
                            // Only ped models whose names start with one of two prefixes count as
                            // ambient.
                            if (name.StartsWith(Module.lw<string>(1815046284u)) || name.StartsWith(Module.ma<string>(1416122509u)))
                            {
                                models.Add(item);
                            }
                        }
                    }

                    ambientPedModels = models.ToArray();
                }

                // If no ped matched, the cached array is empty and the result depends on what
                // MathHelper.Choose does with an empty array.
                return MathHelper.Choose(ambientPedModels);
            }
        }

        /// <summary>
        /// Gets a random <see cref="Model"/> that is a vehicle which exists within game memory.
        /// </summary>
        public static Model RandomVehicleModel
        {
            get
            {
                Model[] models = VehicleModels;
                Model? randomVehicle = null;
                // The loop only ends once a valid model is picked, so it never returns if no
                // vehicle model is valid.
                while (true)
                {
                    if (randomVehicle == null || !randomVehicle.Value.IsValid)
                    {
                        randomVehicle = MathHelper.Choose(models);
                    }
                    else
                    {
                        break;
                    }
                }
                return randomVehicle.Value;
            }
        }

        internal static Dictionary<uint, string> ModelNames { get { return allNames; } private set { allNames = value; } }
        internal static Dictionary<uint, string> VehicleModelNames { get { return vehicleNames; } private set { vehicleNames = value; } }
        internal static Dictionary<uint, string> PedModelNames { get { return pedNames; } private set { pedNames = value; } }
        internal static Dictionary<uint, string> PropModelNames { get { return propNames; } private set { propNames = value; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new <see cref="Model"/> from the name.
        /// </summary>
        /// <param name="modelName">The name of the model.</param>
        public Model(string modelName)
            : this(GameEngine.State.GetHashKey(modelName))
        {
            // The name is recorded only if it hashes to a known loadable model, so later Name
            // lookups can return it instead of the fallback.
            AddName(modelName);
        }

        /// <summary>
        /// Creates a new <see cref="Model"/>.
        /// </summary>
        /// <param name="modelHash">The hash value of the model.</param>
        public Model(uint modelHash)
        {
            hash = modelHash;
        }

        /// <summary>
        /// Gets a invalid model.
        /// </summary>
        public static Model Invalid { get { return new Model(0); } }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the hash of this <see cref="Model"/>
        /// </summary>
        public uint Hash { get { return hash; } private set { hash = value; } }

        /// <summary>
        /// Gets a value indicating whether or not this <see cref="Model"/>
        /// is valid.
        /// </summary>
        public bool IsValid {get{ return hash != 0 && EntityNatives.IsModelValid(this);}}

        /// <summary>
        /// Gets the name of this <see cref="Model"/>.
        /// </summary>
        public string Name
        {
            get
            {
                // A hash with no known name falls back to a prefix plus the hash formatted as
                // text, so Name never returns null.
                if (!allNames.TryGetValue(hash, out string modelName))
                {
                    modelName = Module.lx<string>(367595804u) + hash.ToString(Module.lz<string>(130138585u));
                }
                return modelName;
            }
        }

        /// <summary>
        /// Determines if this <see cref="Model"/> is in a cd image.
        /// </summary>
        public bool IsInCdImage
        {
            get
            {
                return NativeFunctions.IsHandleActive4(hash);
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether or not this <see cref="Model"/> is loaded.
        /// </summary>
        public bool IsLoaded { get { return NativeFunctions.IsHandleAlive(hash); } }

        /// <summary>
        /// Determines whether or not the collision is loaded for this <see cref="Model"/>.
        /// </summary>
        public bool IsCollisionLoaded
        {
            get
            {
                return NativeFunctions.IsModelLoaded(hash);
            }
        }

        /// <summary>
        /// Gets the number seats that this <see cref="Model"/>
        /// contains.
        /// </summary>
        public int NumberOfSeats
        {
            get
            {
                // The native result is cast to int to give the seat count.
                return (int)NativeFunctions.GetTimestamp(Hash);
            }
        }

        /// <summary>
        /// Determines whether or not this <see cref="Model"/> is
        /// a vehicle or not.
        /// </summary>
        public bool IsVehicle
        {
            get
            {
                var modelVeh = GetModelInfo();
                if(modelVeh == null)
                {
                    return false;
                }
                return modelVeh->IsStatusFive();
            }
        }

        /// <summary>
        /// Determines whether or not this <see cref="Model"/> is
        /// a ped or not.
        /// </summary>
        public bool IsPed
        {
            get
            {
                var modelPed = GetModelInfo();
                if (modelPed == null)
                {
                    return false;
                }
                return modelPed->IsStatusSix();
            }
        }

        /// <summary>
        /// Determines whether or not this <see cref="Model"/> is
        /// a prop or not.
        /// </summary>
        public bool IsProp
        {
            get
            {
                var modelProp = GetModelInfo();
                if (modelProp == null)
                {
                    return false;
                }
                return modelProp->IsStatusSeven();
            }
        }

        /// <summary>
        /// Determines whether or not this <see cref="Model"/> is
        /// a player model or not.
        /// </summary>
        public bool IsPlayer
        {
            get
            {
                var mhash = hash;
                // A model counts as a player only when its hash is one of these five values.
                return (mhash == 225514697u || mhash == 2602752943u || mhash == 2608926626u || mhash == 11966224u || mhash == 2808766263u);
            }
        }

        /// <summary>
        /// Determines whether or not this <see cref="Model"/> is
        /// a train or not.
        /// </summary>
        public bool IsTrain
        {
            get
            {
                return NativeFunctions.IsHandleLocal(hash);
            }
        }

        /// <summary>
        /// Determines whether or not this <see cref="Model"/> is
        /// a boat or not.
        /// </summary>
        public bool IsBoat
        {
            get
            {
                return NativeFunctions.IsHandleActive(hash);
            }
        }

        /// <summary>
        /// The dimensions of this <see cref="Model"/>.
        /// </summary>
        public Vector3 Dimensions
        {
            get
            {
                // The scope around the call lets the dimension query run against this model as an
                // asset.
                using(new AssetScope(this))
                {
                    Vector3 rearBottomLeft, frontTopRight;
                    NativeFunctions.ReadHandleExtents(Hash, &rearBottomLeft, &frontTopRight);
                    // The size is the far corner minus the near corner, so corners (-1,-2,0) and
                    // (1,2,1.5) give (2,4,1.5).
                    Vector3 dimensions = frontTopRight - rearBottomLeft;
                    return dimensions;
                }
            }
        }
        #endregion

        #region Operators

        /// <summary>
        /// Converts from a string to a <see cref="Model"/>.
        /// </summary>
        /// <param name="modelName">The name of the model.</param>
        /// <returns>The converted <see cref="Model"/>.</returns>
        public static implicit operator Model(string modelName)
        {
            // Unlike the string constructor, this conversion does not record the name, so Name may
            // show the fallback text for the result.
            return new Model(GameEngine.State.GetHashKey(modelName));
        }

        /// <summary>
        /// Converts from a <see cref="uint"/> to a <see cref="Model"/>.
        /// </summary>
        /// <param name="modelHash">The hash of the model.</param>
        /// <returns>The converted <see cref="Model"/>.</returns>
        public static implicit operator Model(uint modelHash)
        {
            return new Model(modelHash);
        }

        /// <summary>
        /// Converts from a <see cref="Model"/> to a <see cref="uint"/>.
        /// </summary>
        /// <param name="model">The model you wish to convert.</param>
        /// <returns>The converted <see cref="uint"/>.</returns>
        public static implicit operator uint(Model model)
        {
            return model.hash;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Returns the dimensions of this <see cref="Model"/>.
        /// </summary>
        /// <param name="rearBottomLeft">Returns the rear bottom left dimensions.</param>
        /// <param name="frontTopRight">Returns the front top right dimensions.</param>
        public void GetDimensions(out Vector3 rearBottomLeft, out Vector3 frontTopRight)
        {
            using(new AssetScope(this))
            {
                Vector3 rear, front;
                NativeFunctions.ReadHandleExtents(Hash, &rear, &front);
                rearBottomLeft = rear;
                frontTopRight = front;
            }
        }

        /// <summary>
        /// Gets a <see cref="string"/> representation of this <see cref="Model"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> representation of this <see cref="Model"/>.</returns>
        public override string ToString()
        {
            // Name is read inside this guard scope.
            using (new ScopeGuard())
            {
                return Name;
            }
        }

        /// <summary>
        /// Loads this <see cref="Model"/> from memory.
        /// </summary>
        public void Load()
        {
            // An invalid model throws instead of sending the request, and the message includes the
            // hash.
            if (!IsValid)
            {
                throw new InvalidOperationException(Module.lx<string>(4033614112u) + hash.ToString(Module.ly<string>(2523212432u)) + Module.lz<string>(2501770640u));
            }
            NativeFunctions.DeleteHandle3(hash);
        }

        /// <summary>
        /// Requests the model to be loaded.
        /// </summary>
        /// <remarks>Blocks the current fiber until loaded.</remarks>
        public void LoadAndWait()
        {
            // Waiting blocks the fiber, so this must run inside an active game fiber; the fiber
            // check comes before the validity check.
            if (!GameFiber.IsInActiveFiber)
            {
                throw new InvalidOperationException(Module.ma<string>(2077238976u));
            }

            if (!IsValid)
            {
                throw new InvalidOperationException(Module.lx<string>(4033614112u) + hash.ToString(Module.lz<string>(130138585u)) + Module.lw<string>(3443580199u));
            }

            // The load request is made first, then the wait polls until the asset reports it is
            // loaded.
            Load();

            AssetLoader.WaitUntilLoaded(this, Module.lz<string>(4279617488u));
        }

        /// <summary>
        /// Requests the collision to be loaded.
        /// </summary>
        public void LoadCollision()
        {
            if (!IsValid)
            {
                throw new InvalidOperationException(Module.lz<string>(468441911u) + hash.ToString(Module.ma<string>(358946759u)) + Module.lz<string>(2501770640u));
            }
            NativeFunctions.RemoveEntity(hash);
        }

        /// <summary>
        /// Requests the collision to be loaded.
        /// </summary>
        /// <remarks>Blocks the current fiber until loaded.</remarks>
        public void LoadCollisionAndWait()
        {
            // Same order as LoadAndWait: fiber check, validity check, request, then wait.
            if (!GameFiber.IsInActiveFiber)
            {
                throw new InvalidOperationException(Module.ma<string>(756532535u));
            }

            if (!IsValid)
            {
                throw new InvalidOperationException(Module.ma<string>(3928059785u) + hash.ToString(Module.ly<string>(2523212432u)) + Module.ma<string>(622477450u));
            }

            LoadCollision();

            AssetLoader.WaitUntilLoaded(this, Module.ly<string>(3081165852u));
        }
        
        /// <summary>
        /// Dismisses this <see cref="Model"/> and requests the game to
        /// delete it from memory.
        /// </summary>
        public void Dismiss()
        {
            // Dismiss makes no validity check, so it is also sent for an invalid hash.
            NativeFunctions.FreeHandle(hash);
        }

        /// <summary>
        /// Adds a model name.
        /// </summary>
        /// <param name="name">Name of the model.</param>
        public static void AddName(string name)
        {
            // A null name is ignored; other names are trimmed before hashing, so " adder " and
            // "adder" give the same key.
            if(name == null)
            {
                return;
            }
            else
            {
                name = name.Trim();
            }

            uint modelHash = Game.GetHashKey(name);

            // Names whose hash is not a valid vehicle, ped or prop model are never stored.
            if (!IsLoadableModel(modelHash))
            {
                return;
            }

            // The first name recorded for a hash wins; later names with the same hash are ignored,
            // including in the typed lists.
            if (allNames.ContainsKey(modelHash))
            {
                return;
            }

            var model = FindModelInfo(modelHash);

            if (model == null)
            {
                return;
            }

            if (!allNames.ContainsKey(modelHash))
            {
                allNames.Add(modelHash, name);
            }

            // The typed lists use the same kind checks as CollectModelInfos, in ped, prop, vehicle
            // order.
            if (model->IsStatusSix())
            {
                if (!pedNames.ContainsKey(modelHash))
                {
                    pedNames.Add(modelHash, name);
                    return;
                }
            }
            else if (model->IsStatusSeven())
            {
                if (!propNames.ContainsKey(modelHash))
                {
                    propNames.Add(modelHash, name);
                    return;
                }
            }
            else if (model->IsStatusFive())
            {
                if (!vehicleNames.ContainsKey(modelHash))
                {
                    vehicleNames.Add(modelHash, name);
                }
            }
        }

        /// <summary>
        /// True only for a valid model whose info exists and is one of the three kinds that get
        /// their own name lists.
        /// </summary>
        internal static bool IsLoadableModel(uint modelHash)
        {
            Model model = modelHash;
            if (!EntityNatives.IsModelValid(model))
            {
                return false;
            }

            var modelInfo = FindModelInfo(modelHash);
            if (modelInfo == null)
            {
                return false;
            }

            if (modelInfo->IsStatusSeven())
            {
                return true;
            }

            if (modelInfo->IsStatusSix())
            {
                return true;
            }

            if (modelInfo->IsStatusFive())
            {
                return true;
            }

            return false;
        }

        private static void CollectModelInfos()
        {
            var modelInfos = GameEngine.State.GetAllModelInfos();
            int vehCount = 0;
            int pedCount = 0;
            int propCount = 0;
            int miscCount = 0;
            // The first pass only counts each kind so every array below can be sized exactly; the
            // second pass must test the kinds in the same order or an index would overrun its
            // array.
            foreach (SlotState* modelInfo in modelInfos)
            {
                // The checks form an else-if chain, so each entry lands in at most one list, and
                // entries of no listed kind are kept only in the full list.
                if (modelInfo->IsStatusFive())
                {
                    vehCount++;
                }
                else if (modelInfo->IsStatusSix())
                {
                    pedCount++;
                }
                else if (modelInfo->IsStatusSeven())
                {
                    propCount++;
                }
                else if (modelInfo->IsStatusFour())
                {
                    miscCount++;
                }
            }

            SlotState*[] vehModels = new SlotState*[vehCount];
            SlotState*[] pedModels = new SlotState*[pedCount];
            SlotState*[] propModels = new SlotState*[propCount];
            SlotState*[] miscModels = new SlotState*[miscCount];
            vehCount = 0;
            pedCount = 0;
            propCount = 0;
            miscCount = 0;
            foreach (SlotState* modelInfo in modelInfos)
            {
                if (modelInfo->IsStatusFive())
                {
                    vehModels[vehCount++] = modelInfo;
                }
                else if (modelInfo->IsStatusSix())
                {
                    pedModels[pedCount++] = modelInfo;
                }
                else if (modelInfo->IsStatusSeven())
                {
                    propModels[propCount++] = modelInfo;
                }
                else if (modelInfo->IsStatusFour())
                {
                    miscModels[miscCount++] = modelInfo;
                }
            }

            // The static fields are set only after both passes, so a fault during collection
            // leaves the earlier arrays unchanged.
            allModelInfos = modelInfos;
            vehicleModelInfos = vehModels;
            pedModelInfos = pedModels;
            objectModelInfos = propModels;
            miscModelInfos = miscModels;
        }

        private static void LoadNameLists()
        {
            if(pedNames == null)
            {
                pedNames = new Dictionary<uint, string>();
            }

            if(vehicleNames == null)
            {
                vehicleNames = new Dictionary<uint, string>();
            }

            if(PropModelNames == null)
            {
                PropModelNames = new Dictionary<uint, string>();
            }

            // Only ped and vehicle names are loaded at start; prop names are added by
            // LoadPropNamesFromResource or by AddName.
            LoadPedNamesFromResource();
            LoadVehicleNamesFromResource();            
        }

        internal static void LoadVehicleNamesFromResource()
        {
            if (vehicleNames == null)
            {
                vehicleNames = new Dictionary<uint, string>();
            }

            string resource = Module.lx<string>(2564594349u);
            var hasher = GameEngine.State;
            // A missing resource gives a null stream, which the StreamReader constructor rejects
            // with an exception.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
            using (StreamReader reader = new StreamReader(stream))
            foreach (string line in reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (IsLoadableModel(hasher.GetHashKey(line)))
                {
                    AddName(line);
                }
            }
        }

        internal static void LoadPedNamesFromResource()
        {
            if (pedNames == null)
            {
                pedNames = new Dictionary<uint, string>();
            }

            string resource = Module.lw<string>(444947321u);
            var hasher = GameEngine.State;
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
            using (StreamReader reader = new StreamReader(stream))
            foreach (string line in reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (IsLoadableModel(hasher.GetHashKey(line)))
                {
                    AddName(line);
                }
            }
        }

        internal static void LoadPropNamesFromResource()
        {
            if (PropModelNames == null)
            {
                PropModelNames = new Dictionary<uint, string>();
            }

            string resource = Module.lz<string>(542042353u);
            var hasher = GameEngine.State;
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
            using (StreamReader reader = new StreamReader(stream))
            foreach (string line in reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (IsLoadableModel(hasher.GetHashKey(line)))
                {
                    AddName(line);
                }
            }
        }

        internal static void ApplyNameList(string[] names)
        {
        }

        /// <summary>
        /// The model infos must be collected before the name lists are loaded, because loading a
        /// name looks up its model info and type.
        /// </summary>
        private static void InitializeModelData()
        {
            CollectModelInfos();
            // Fresh dictionaries are made here, so the null checks in LoadNameLists and the
            // resource loaders never create them during static construction.
            allNames = new Dictionary<uint, string>();
            pedNames = new Dictionary<uint, string>();
            vehicleNames = new Dictionary<uint, string>();
            PropModelNames = new Dictionary<uint, string>();
            LoadNameLists();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        internal static string[] SearchModelNames(string filter)
        {
            var valptr = GameEngine.State.ModelEntries;
            List<string> strings = new List<string>();
            for (int q = 0; q < 4110; q++)
            {
                string name = null;
                // Any fault while reading game memory for a slot is swallowed so one bad slot only
                // drops that slot; the attribute above lets corrupted state exceptions reach this
                // catch.
                try
                {
                    // Each slot is read as a pointer to an entry; a null slot, a null name or an
                    // empty first character skips the slot without reading its values.
                    var e = *(ModelEntry**)(valptr + q);
                    if (e == null || e->Name == null || *e->Name == 0)
                    {
                        continue;
                    }
                    name = new string(e->Name);
                    if (name.Length <= 0)
                    {
                        continue;
                    }
                    // A null filter keeps every name; otherwise a case-insensitive substring match
                    // is required.
                    if (filter != null)
                    {
                        if (name.IndexOf(filter, StringComparison.InvariantCultureIgnoreCase) <= -1)
                        {
                            continue;
                        }
                    }
                    var values = e->Values;
                    if (values == null) { continue; }
                    StringBuilder builder = new StringBuilder();
                    // The values are scanned as zero-separated names; a lone zero becomes a comma
                    // and two zeros in a row end the list, so "a\0b\0\0" yields "a,b".
                    for (int i = 0; i < 65536; i++)
                    {
                        char c1 = (char)values[i];
                        // At the last index there is no next element to read, so a zero is
                        // assumed, which keeps the read inside the 65536 limit.
                        char c2 = (i < 65535) ? (char)values[i + 1] : '\0';
                        if (c1 == 0 && c2 == 0)
                        {
                            break;
                        }
                        if (c1 == 0)
                        {
                            c1 = ',';
                        }
                        builder.Append(c1);
                    }
                    // Splitting can leave empty or blank pieces, such as the one after a trailing
                    // comma; they are skipped below so only real names are returned.
                    var splits = builder.ToString().Trim().Split(new char[] { ',' });
                    foreach (string entryName in splits)
                    {
                        if (string.IsNullOrWhiteSpace(entryName))
                        {
                            continue;
                        }
                        strings.Add(entryName);
                    }
                    continue;
                }
                catch { }
            }
            return strings.ToArray();
        }

        /// <summary>
        /// Locates this <see cref="Model"/> within memory as a <see cref="SlotState"/> if it exists.
        /// </summary>
        /// <returns>Pointer to the <see cref="SlotState"/> for this <see cref="Model"/>.</returns>
        internal SlotState* GetModelInfo()
        {
            return Model.FindModelInfo(Hash);
        }

        /// <summary>
        /// The index returned by the engine lookup is not used; only the info pointer is returned,
        /// and it is null when the hash is not found.
        /// </summary>
        internal static SlotState* FindModelInfo(uint hash)
        {
            var engine = GameEngine.State;
            uint index = 0;
            return engine.FindModelInfo(hash, out index);
        }

        #endregion
    }
}
