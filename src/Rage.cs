/*
 * Runs one plugin assembly in its own AppDomain and handles calls between it and the game engine.
 * A load method copies the assembly, its symbols and any matching dependencies into the copy
 * folder. It then creates an unrestricted domain that probes that folder, creates a RemotePlugin
 * inside it and links the two objects both ways. The engine drives Tick and Render, which stop
 * calling the plugin once the paused, faulted, reload-pending or unloaded state says so. Teardown
 * goes through Unload (the plugin is asked to stop) or UnloadDomain (drops the domain and raises
 * Disposed), and Reload starts a new load from that event.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Permissions;
using System.Security.Policy;
using System.IO;
using System.Security;
using System.Text;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using dnlib.DotNet;
using Rage;
[Serializable]
internal class PluginHost : HookMarshalByRefObject {
private DateTime loadTime;
private AppDomain pluginDomain;
private string assemblyPath;
private RemotePlugin plugin;
/// <summary>
/// When true, WriteLog drops every message from this plugin.
/// </summary>
private bool loggingSuppressed;
private bool isLoaded;
/// <summary>
/// While any of these three flags is set, Tick stops calling into the plugin; Render checks only
/// hasFaulted.
/// </summary>
private bool isReloadPending;
private bool isPaused;
private bool hasFaulted;
private bool isUnloaded;
/// <summary>
/// Set by Unload while the plugin winds down; while it is true, Tick skips its file check and
/// further Unload calls return early.
/// </summary>
private bool isUnloading;
private bool isTerminating;
private string pluginName;
private bool hotReloadEnabled;
private DateTime lastWriteTime;
/// <summary>
/// Zero until the first hot-reload check, which is the signal to record the baseline write time.
/// </summary>
private ulong lastFileCheckTime;
private ulong lastTickTime;
/// <summary>
/// Seeding lastTickTime here means the first Tick measures elapsed time from construction, not from
/// zero.
/// </summary>
internal PluginHost() {
InitializeLifetimeService();
lastTickTime = GameEngine.GetTickCount();
}
internal event EventHandler Disposed;
internal string AssemblyPath {
get {
return assemblyPath;
}
private set {
assemblyPath = value;
}
}
internal RemotePlugin Plugin {
get {
return plugin;
}
set {
plugin = value;
}
}
internal bool LoggingSuppressed {
get {
return loggingSuppressed;
}
set {
loggingSuppressed = value;
}
}
internal bool IsLoaded {
get {
return isLoaded;
}
set {
isLoaded = value;
}
}
internal virtual bool IsReloadPending {
get {
return isReloadPending;
}
set {
isReloadPending = value;
}
}
internal virtual bool IsPaused {
get {
return isPaused;
}
set {
isPaused = value;
}
}
internal virtual bool HasFaulted {
get {
return hasFaulted;
}
set {
hasFaulted = value;
}
}
internal bool IsTerminating {
get {
return isTerminating;
}
// Writes through to the plugin object, so it may only be set while plugin is non-null;
// UnloadDomain resets it before releasing plugin.
private set {
isTerminating = value;
Plugin.IsTerminating = value;
}
}
/// <summary>
/// With no plugin or no attribute, gives the cached name or a fixed fallback; otherwise it fills
/// the cache from the attribute on first read and keeps it.
/// </summary>
internal virtual string PluginName {
get {
if (plugin == null || plugin.PluginAttribute == null) {
return pluginName ?? Module.ma<string>(2112072016u);
}
if (pluginName == null) {
UpdatePluginName();
}
return pluginName;
}
}
internal bool HotReloadEnabled {
get {
return hotReloadEnabled;
}
set {
hotReloadEnabled = value;
}
}
internal bool IsUnloading {
get {
return isUnloading;
}
set {
isUnloading = value;
}
}
internal bool IsUnloaded {
get {
return isUnloaded;
}
set {
isUnloaded = value;
}
}
internal DateTime LoadTime {
get {
return loadTime;
}
set {
loadTime = value;
}
}
internal ulong LastTickTime {
get {
return lastTickTime;
}
set {
lastTickTime = value;
}
}
public override string ToString() {
return PluginName ?? Module.ma<string>(3830364233u);
}
/// <summary>
/// Throws if this host already has an assembly path, so each host loads only once; the executing
/// assembly's own file is copied under fileName.
/// </summary>
internal virtual void LoadPlugin(string fileName) {
if (assemblyPath != null) {
throw new InvalidOperationException(Module.lw<string>(2452225503u));
}
string pluginsFolderPath = AppConfig.Current().PluginsCopyFolder;
if (!Directory.Exists(pluginsFolderPath)) {
Directory.CreateDirectory(pluginsFolderPath);
}
string processLocation = Assembly.GetExecutingAssembly().Location;
pluginsFolderPath = Path.Combine(pluginsFolderPath, fileName);
// The comparison stops a file from being copied onto itself when the source already is the copy
// target.
if (processLocation != pluginsFolderPath) {
File.Copy(processLocation, pluginsFolderPath, true);
}
string processSymbolsLocation = Path.ChangeExtension(processLocation, Module.lx<string>(317372104u));
if (File.Exists(processSymbolsLocation)) {
string symbolsTargetPath = Path.ChangeExtension(pluginsFolderPath, Module.lz<string>(4154690767u));
if (processSymbolsLocation != symbolsTargetPath) {
File.Copy(processSymbolsLocation, symbolsTargetPath, true);
}
}
CopyDependencies(processLocation, Path.GetDirectoryName(pluginsFolderPath));
assemblyPath = processLocation;
AssemblyName.GetAssemblyName(pluginsFolderPath);
loadTime = DateTime.Now;
// ApplicationBase stays the game's working directory while PrivateBinPath points at the copy
// folder, so the new domain can resolve the copied dependencies.
AppDomainSetup setupInfo = new AppDomainSetup();
setupInfo.ApplicationBase = Environment.CurrentDirectory;
setupInfo.PrivateBinPath = Path.GetDirectoryName(pluginsFolderPath);
string domainName = fileName + Module.ma<string>(2971981371u);
pluginDomain = AppDomain.CreateDomain(domainName, null, setupInfo, new PermissionSet(PermissionState.Unrestricted));
pluginDomain.InitializeLifetimeService();
pluginDomain.SetupInformation.PrivateBinPathProbe = string.Empty;
GameEngine.PrepareDomain(pluginDomain);
// Runs before plugin is assigned below, so LoadHostIntoDomain builds its DependencyLoader in this
// domain unless Plugin was set earlier.
LoadHostIntoDomain(pluginDomain);
string remotePluginAssemblyName = typeof(RemotePlugin).Assembly.FullName;
string remotePluginTypeName = typeof(RemotePlugin).FullName;
string executingAssemblyPath = Assembly.GetExecutingAssembly().Location;
// CreateInstanceAndUnwrap builds the RemotePlugin inside the new domain and returns a proxy; the
// next two assignments link host and plugin both ways.
RemotePlugin remotePluginInstance = ((RemotePlugin)(pluginDomain.CreateInstanceAndUnwrap(remotePluginAssemblyName, remotePluginTypeName)));
remotePluginInstance.Plugin = this;
plugin = remotePluginInstance;
remotePluginInstance.InitializeAsInternal(pluginsFolderPath, fileName);
// Attached only after initialization returns; OnDomainUnload detaches both again.
pluginDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
pluginDomain.DomainUnload += new EventHandler(OnDomainUnload);
UpdatePluginName();
}
/// <summary>
/// Same flow as LoadPlugin, but for an arbitrary file: it is copied under its own name, and its
/// assembly name gives the domain name and goes to RemotePlugin.Initialize.
/// </summary>
internal virtual void LoadPluginFromFile(string path) {
if (assemblyPath != null) {
throw new InvalidOperationException(Module.lx<string>(980787571u));
}
string pluginsFolderPath = AppConfig.Current().PluginsCopyFolder;
if (!Directory.Exists(pluginsFolderPath)) {
Directory.CreateDirectory(pluginsFolderPath);
}
pluginsFolderPath = Path.Combine(pluginsFolderPath, Path.GetFileName(path));
if (path != pluginsFolderPath) {
File.Copy(path, pluginsFolderPath, true);
}
string processSymbolsLocation = Path.ChangeExtension(path, Module.lx<string>(317372104u));
if (File.Exists(processSymbolsLocation)) {
string symbolsTargetPath = Path.ChangeExtension(pluginsFolderPath, Module.ly<string>(1669039414u));
if (processSymbolsLocation != symbolsTargetPath) {
File.Copy(processSymbolsLocation, symbolsTargetPath, true);
}
}
CopyDependencies(path, Path.GetDirectoryName(pluginsFolderPath));
// The original path is stored, not the copy, so Tick's hot-reload check watches the source file
// while the domain is given the copy.
assemblyPath = path;
AssemblyName name = null;
// Any failure reading the assembly name is rethrown as an ArgumentException.
try {
name = AssemblyName.GetAssemblyName(pluginsFolderPath);
} catch (Exception) {
throw new ArgumentException(Module.lz<string>(2243187161u), Module.lz<string>(500835218u));
}
loadTime = DateTime.Now;
AppDomainSetup setupInfo = new AppDomainSetup();
setupInfo.ApplicationBase = Environment.CurrentDirectory;
setupInfo.PrivateBinPath = Path.GetDirectoryName(pluginsFolderPath);
string domainName = name.Name + Module.lz<string>(2085867133u);
pluginDomain = AppDomain.CreateDomain(domainName, null, setupInfo, new PermissionSet(PermissionState.Unrestricted));
pluginDomain.InitializeLifetimeService();
pluginDomain.SetupInformation.PrivateBinPathProbe = string.Empty;
GameEngine.PrepareDomain(pluginDomain);
string remotePluginAssemblyName = typeof(RemotePlugin).Assembly.FullName;
string remotePluginTypeName = typeof(RemotePlugin).FullName;
string executingAssemblyPath = Assembly.GetExecutingAssembly().Location;
RemotePlugin remotePluginInstance = ((RemotePlugin)(pluginDomain.CreateInstanceAndUnwrap(remotePluginAssemblyName, remotePluginTypeName)));
remotePluginInstance.Plugin = this;
plugin = remotePluginInstance;
// Here plugin is already assigned, so LoadHostIntoDomain gets its DependencyLoader from the remote
// plugin, the reverse of the order in LoadPlugin.
LoadHostIntoDomain(pluginDomain);
remotePluginInstance.Initialize(pluginsFolderPath, name);
pluginDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
pluginDomain.DomainUnload += new EventHandler(OnDomainUnload);
UpdatePluginName();
}
/// <summary>
/// Loads this host's own assembly into the target domain by full name, then runs ExtractAndLoad on
/// a DependencyLoader; whether plugin is set yet decides which side creates that loader.
/// </summary>
private void LoadHostIntoDomain(AppDomain domain) {
string name = Assembly.GetExecutingAssembly().FullName;
domain.Load(name);
DependencyLoader pluginIOInstance = (plugin == null) ? new DependencyLoader() : plugin.GetDependencyLoader();
pluginIOInstance.ExtractAndLoad();
}
/// <summary>
/// Copies into the target folder each assembly under GameEngine.PluginsPath whose full name matches
/// a reference of the assembly at processLocation.
/// </summary>
private void CopyDependencies(string processLocation, string pluginsFolderPath) {
Dictionary<string, string> dictionary = new Dictionary<string, string>();
// Maps each assembly's full name to its file. Files dnlib cannot read are skipped. A duplicate
// full name makes Add throw and is swallowed, so the first file found keeps the entry.
string[] files = Directory.GetFiles(GameEngine.PluginsPath, Module.lx<string>(3788095941u), SearchOption.AllDirectories);
foreach (string path in files) {
try {
using ModuleDefMD def = ModuleDefMD.Load(File.ReadAllBytes(path), ModuleDef.CreateModuleContext());
dictionary.Add(def.Assembly.FullName, path);
} catch {
}
}
using ModuleDefMD def2 = ModuleDefMD.Load(File.ReadAllBytes(processLocation), ModuleDef.CreateModuleContext());
foreach (AssemblyRef assemblyRef in def2.GetAssemblyRefs()) {
string fullName = assemblyRef.FullName;
if (dictionary.TryGetValue(fullName, out var value)) {
try {
string destFileName = Path.Combine(pluginsFolderPath, Path.GetFileName(value));
File.Copy(value, destFileName, true);
} catch {
}
}
}
}
/// <summary>
/// Marks the host unloaded and detaches both handlers that were attached at load.
/// </summary>
private void OnDomainUnload(object sender, EventArgs e) {
isUnloaded = true;
pluginDomain.DomainUnload -= new EventHandler(OnDomainUnload);
pluginDomain.UnhandledException -= new UnhandledExceptionEventHandler(OnUnhandledException);
}
/// <summary>
/// Writes a crash report to the log and marks the host faulted. Only when the runtime is
/// terminating does it also buffer the report, save it in the working directory, start a separate
/// process and notify the engine.
/// </summary>
public void OnUnhandledException(object sender, UnhandledExceptionEventArgs f) {
CrashLog crashLog;
// While Text is null the append helpers only log; the builder is created just for a terminating
// crash.
crashLog.Text = null;
if (f.IsTerminating) {
crashLog.Text = new StringBuilder();
}
try {
string text = PluginName;
if (string.IsNullOrWhiteSpace(text)) {
text = Module.lw<string>(1090233588u);
}
Exception ex = (Exception)f.ExceptionObject;
AppendBlankLine(ref crashLog);
AppendLine(Module.lx<string>(1153096601u), ref crashLog);
AppendLine(Module.lz<string>(984626937u), ref crashLog);
AppendLine(Module.ly<string>(323005138u), ref crashLog);
AppendLine(Module.lw<string>(937779105u) + text, ref crashLog);
AppendLine(Module.ly<string>(323005138u), ref crashLog);
AppendLine(Module.lw<string>(555122826u) + ex.GetType().FullName, ref crashLog);
AppendLine(Module.ma<string>(3837996698u) + ex.Message, ref crashLog);
AppendLine(Module.ma<string>(4234055981u), ref crashLog);
AppendLine(Module.lw<string>(2316927741u), ref crashLog);
string str = Module.lw<string>(3470941486u);
// Walks the inner-exception chain; the prefix grows by a fixed piece at each level, so each nested
// exception gets a longer prefix than the one wrapping it.
for (Exception innerException = ex.InnerException; innerException != null; innerException = innerException.InnerException) {
AppendLine(str + Module.lx<string>(449474136u) + innerException.GetType().FullName, ref crashLog);
AppendLine(str + Module.ma<string>(3837996698u) + innerException.Message, ref crashLog);
str += Module.ma<string>(2246127101u);
}
AppendLine(Module.lx<string>(1334028092u), ref crashLog);
AppendLine(Module.lw<string>(840848309u), ref crashLog);
string text2 = ex.StackTrace?.Trim() ?? Module.lz<string>(2576676398u);
AppendLine(text2, ref crashLog);
AppendLine(Module.ma<string>(401412264u), ref crashLog);
AppendBlankLine(ref crashLog);
} catch (Exception ex2) {
// If building the report fails, one line with that failure's message and stack trace is appended
// instead, and any error from that is dropped.
try {
string text3 = ex2.StackTrace?.Trim() ?? Module.lx<string>(911854613u);
AppendLine(Module.lw<string>(1127587173u) + ex2.Message + text3, ref crashLog);
} catch (Exception) {
}
}
// Set before the early return, so Tick and Render stop calling into the plugin even when the
// process keeps running.
HasFaulted = true;
if (!f.IsTerminating) {
return;
}
string text4 = crashLog.Text.ToString();
File.WriteAllText(Path.Combine(Environment.CurrentDirectory, Module.lw<string>(2766219520u)), text4, Encoding.UTF8);
ProcessStartInfo processStartInfo = new ProcessStartInfo {
FileName = Module.lz<string>(1038563848u),
Arguments = Module.lw<string>(2699584020u)
};
new Process {
StartInfo = processStartInfo
}.Start();
GameEngine.OnPluginDomainCrashed();
}
/// <summary>
/// Reads the attribute name only while the domain exists and is not finalizing. On failure it keeps
/// any cached name and falls back to a fixed one only if that name is blank.
/// </summary>
private void UpdatePluginName() {
try {
if (pluginDomain != null && !pluginDomain.IsFinalizingForUnload()) {
if (plugin != null) {
pluginName = plugin.PluginAttribute.Name;
}
}
} catch (Exception) {
if (string.IsNullOrWhiteSpace(pluginName)) {
pluginName = Module.lw<string>(1575865571u);
}
}
}
internal void MarkReloadPending() {
isReloadPending = true;
}
internal void MarkPaused() {
isPaused = true;
}
internal void MarkFaulted() {
hasFaulted = true;
}
internal virtual void NotifyHostStart() {
try {
// Registers this host with the engine, passing the hot-reload setting; a failure is reported, not
// thrown.
GameEngine.AddPlugin(this, false, hotReloadEnabled);
} catch (Exception e) {
GameEngine.ReportPluginException(e, Module.lx<string>(3466439957u), this);
}
}
/// <summary>
/// A call made while unloading returns at once, and a host without a domain or already unloaded
/// throws. The engine and plugin are told first, then isUnloading is set before BeginUnload.
/// </summary>
internal virtual void Unload() {
if (isUnloading) {
return;
}
if (pluginDomain == null || isUnloaded) {
throw new InvalidOperationException(Module.lw<string>(1348668540u));
}
GameEngine.OnPluginUnloading(this);
plugin.OnUnloading();
isUnloading = true;
plugin.BeginUnload();
}
[HandleProcessCorruptedStateExceptions]
internal virtual void UnloadDomain() {
Logger.Log(Module.ly<string>(3981186472u) + PluginName + Module.lx<string>(3250995257u));
if (pluginDomain == null || isUnloaded) {
throw new InvalidOperationException(Module.ly<string>(4280652306u));
}
// If no cooperative unload is running, IsTerminating is raised and the plugin's exit point runs
// first; failures there are reported and the teardown continues.
if (!isUnloading) {
IsTerminating = true;
try {
plugin.ExecuteExitPoint(true);
} catch (Exception e) {
GameEngine.ReportPluginException(e, Module.lx<string>(1321106083u), this);
}
}
plugin.OnUnloading();
try {
isUnloading = false;
IsTerminating = false;
Logger.Log(Module.ma<string>(553785265u) + PluginName + Module.ma<string>(71893576u));
// plugin is cleared only after IsTerminating is reset, because that setter writes through to
// plugin.
plugin = null;
AppDomain.Unload(pluginDomain);
Logger.Log(Module.ly<string>(166151613u) + PluginName + Module.lw<string>(1771612413u));
} catch (Exception) {
} finally {
// The finally block clears the domain and raises Disposed even when AppDomain.Unload throws;
// Reload depends on that event to start the next load.
pluginDomain = null;
Disposed(this, EventArgs.Empty);
}
}
[HandleProcessCorruptedStateExceptions]
internal virtual void Tick() {
ulong num = GameEngine.GetTickCount();
ulong num2 = num - lastTickTime;
lastTickTime = num;
// Elapsed ticks become seconds by dividing by 1000, so 16 ticks is passed as 0.016.
float num3 = (float)num2 / 1000f;
try {
if (hotReloadEnabled && !IsUnloading) {
// The first pass records the baseline write time; since lastFileCheckTime is still 0, the check
// below then runs once the count passes 500 and finds the file unchanged.
if (lastFileCheckTime == 0L) {
FileInfo fileInfo = new FileInfo(assemblyPath);
lastWriteTime = fileInfo.LastWriteTime;
}
ulong num4 = GameEngine.GetTickCount();
// Polls at most once per 500 ticks: after a check at 1000, the next waits until the count passes
// 1500. A changed write time shows a message and sets isReloadPending, which stops plugin ticks.
if (num4 > lastFileCheckTime + 500) {
lastFileCheckTime = num4;
FileInfo fileInfo2 = new FileInfo(assemblyPath);
if (fileInfo2.LastWriteTime != lastWriteTime) {
lastWriteTime = fileInfo2.LastWriteTime;
GameEngine.DisplayMessage(Module.lx<string>(3150477762u) + PluginName + Module.lz<string>(924570621u), Module.ma<string>(2338341778u), true);
isReloadPending = true;
}
}
}
if (!isPaused && !hasFaulted && !isReloadPending) {
plugin.Tick(num3);
}
} catch (Exception e) {
// Any failure is logged, reported and faults the host, so later ticks and renders skip the plugin.
GameEngine.LogPluginException(this, e);
GameEngine.ReportPluginException(e, Module.ly<string>(1023570867u), plugin);
MarkFaulted();
}
}
/// <summary>
/// Serializes GameEngine.State with BinaryFormatter and returns the bytes.
/// </summary>
internal byte[] SerializeState() {
InputSnapshot obj = GameEngine.State;
BinaryFormatter binaryFormatter = new BinaryFormatter();
using MemoryStream memoryStream = new MemoryStream();
binaryFormatter.Serialize(memoryStream, obj);
return memoryStream.ToArray();
}
public nint? GetHostHandle() {
return GameEngine.ScriptThreadTls;
}
public unsafe NativeHandle* GetNativeContext() {
return GameEngine.ScriptThread.NativePointer;
}
public void GetObjectMaps(out Dictionary<ulong, ulong> hashMap, out Dictionary<string, ulong> nameMap) {
NativeFunctionRegistry.GetMaps(out hashMap, out nameMap);
}
internal void GetLoggingSettings(out LoggingVerbosity verbosity, out ResourceFlags flags) {
verbosity = Logger.Verbosity;
flags = Logger.Categories;
}
/// <summary>
/// Prefixes each message with the plugin name, or a fixed fallback when the name is blank.
/// </summary>
internal void WriteLog(ResourceFlags flags, LoggingVerbosity verbosity, string message, bool writeLine = true, ConsoleColor? color = null) {
if (loggingSuppressed) {
return;
}
string text = PluginName;
if (string.IsNullOrWhiteSpace(text)) {
text = Module.ma<string>(951371041u);
}
Logger.Write(flags, verbosity, text + Module.ly<string>(1423169926u) + message, writeLine, color);
}
internal GameConsole GetGameConsole() {
return GameEngine.HostConsole;
}
internal WorldState GetWorldState() {
return GameEngine.WorldState;
}
public bool IsRelationshipGroup(uint hash) {
return RelationshipGroup.IsKnown(hash);
}
public string GetRelationshipGroupName(uint hash) {
return RelationshipGroup.NameFromHash(hash);
}
public void RegisterRelationshipGroup(string name) {
RelationshipGroup.RegisterName(name);
}
internal void LogMessage(string message, string title) {
GameEngine.DisplayMessage(message, title);
}
internal void LogMessage(string message, string title, bool writeToLog) {
GameEngine.DisplayMessage(message, title, writeToLog);
}
public void LogPluginException(PluginHost pluginHost, Exception exception) {
GameEngine.LogPluginException(pluginHost, exception);
}
public void Render(float frameTime) {
// Skips unloaded or faulted hosts and domains being finalized. An AppDomainUnloadedException is
// ignored, while any other render failure is reported and faults the host.
if (IsUnloaded || HasFaulted) {
return;
}
bool flag = false;
try {
flag = pluginDomain != null && !pluginDomain.IsFinalizingForUnload();
} catch (AppDomainUnloadedException) {
}
if (flag && plugin != null) {
try {
plugin.OnRender(frameTime);
} catch (AppDomainUnloadedException) {
} catch (Exception e2) {
GameEngine.ReportPluginException(e2, Module.ly<string>(2701366640u), this);
hasFaulted = true;
}
}
}
public bool IsFileAvailable(string text) {
return GameEngine.HostConsole.IsNameRegistered(text);
}
public void Archive() {
Scheduler.Start();
}
public void Flush() {
Scheduler.Flush();
}
/// <summary>
/// Returns ControlState.KeyboardBlocked as is; IsDebugMode returns MouseBlocked, and GetFlags
/// returns both at once.
/// </summary>
public bool IsHostReady() {
return ControlState.KeyboardBlocked;
}
public bool IsDebugMode() {
return ControlState.MouseBlocked;
}
public void GetFlags(out bool first, out bool second) {
first = ControlState.KeyboardBlocked; second = ControlState.MouseBlocked;
}
public void ExecuteCommand(string command) {
GameEngine.ExecuteCommandLine(command, false, false, Module.ly<string>(584616678u), Module.ma<string>(2669663258u));
}
public unsafe NativeHandle* GetNativeInterface() {
return GameEngine.ScriptThread.NativePointer;
}
internal InputManager GetInput() {
return GameEngine.Input;
}
internal void Stop() {
// A plugin asks this from its own fibers, which the unload aborts, so a fiber of the host session unloads it.
GameFiber.StartNew(Unload);
}
internal void Abort() {
// The forced counterpart of Stop: UnloadDomain runs on a new fiber of the host session.
GameFiber.StartNew(UnloadDomain);
}
internal virtual void Reload() {
// The file is loaded again, keeping hot reload, once this host's domain is gone.
Disposed += delegate { GameEngine.LoadPlugin(assemblyPath).HotReloadEnabled = hotReloadEnabled; };
// Clearing the flag lets Tick call the plugin again while the unload proceeds, unless it is paused
// or faulted.
isReloadPending = false;
Unload();
}
/// <summary>
/// Both helpers always write to the log, and add to the crash buffer only when one exists.
/// </summary>
private static void AppendBlankLine(ref CrashLog crashLog) {
Logger.Log(ResourceFlags.Flag1, "");
crashLog.Text?.AppendLine();
}
private static void AppendLine(string line, ref CrashLog crashLog) {
Logger.Log(ResourceFlags.Flag1, line);
crashLog.Text?.AppendLine(line);
}
[StructLayout(LayoutKind.Auto)]
private struct CrashLog {
public StringBuilder Text;
}
}
