/*
 * Lists the AM-PM measurement sample rate modes; Waveform aliases ReferenceWaveform's value.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn;

public enum AMPMMeasurementSampleRateMode
{
  User = 0,
  ReferenceWaveform = 1,
  Waveform = ReferenceWaveform,
}
