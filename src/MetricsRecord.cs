/// <summary>
/// Sequential record of unsigned counters, floats, one int and four FlagFactory fields; with no
/// Pack setting, each field takes its natural alignment.
/// </summary>
internal struct MetricsRecord
{
	public uint Alpha;

	public uint Beta;

	public uint Gamma;

	public uint Delta;

	public uint Epsilon;

	public uint Zeta;

	public uint Eta;

	public uint Theta;

	public uint Iota;

	public uint Kappa;

	public uint Lambda;

	public uint Mu;

	public uint Nu;

	public uint Xi;

	public FlagFactory Anchor;

	public uint Omicron;

	public float Pi;

	public FlagFactory Rho;

	public float Tau;

	public float Upsilon;

	public FlagFactory Phi;

	public int Chi;

	public FlagFactory Psi;
}
