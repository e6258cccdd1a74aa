/*
 * Wraps one RFmx SpecAn signal configuration behind the mode-operations interface. It selects or
 * switches the signal configuration, tracks which result name later calls should target, and
 * forwards configuration, initiate, fetch and marker calls to the RFmx SpecAn .NET API. Most
 * forwarding methods strip the signal specifier from incoming selector strings, because each call
 * already goes through a signal-bound SpecAn object; several also relabel or reshape fetched data
 * into waveforms, spectra or point waveforms. Initialize, ChangeSignalConfigurationName or
 * InitializeForMonitorMode must run first, since most other members dereference the SpecAn object
 * those calls assign. Result state is shared: the active result comes from the session,
 * ChangeResult swaps only the current result, and Initiate caches the previous result so marker
 * calls can keep reading it while a new measurement runs.
 */
using NationalInstruments.RFmx.SpecAnMX;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using Strings = NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources.Strings;
using RFSigAnStrings = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings;
using System.Windows;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Internal
{
    /// <summary>
    /// Implements <see cref="RFmxMode"/> operations to manage mode specific operations.
    /// </summary>
    internal sealed class ModeOperations : IModeOperationsInternal
    {
        #region Members

        /// <summary>
        /// Key under which FetchAbsolutePowerTrace stores each spectrum's integer plot X position
        /// in its ExtendedProperties.
        /// </summary>
        private const string PlotVisualSpecifierTag = "PlotVisualSpecifier";
        /// <summary>
        /// Channel name given to every spectrum returned by FetchSpurSpectrum.
        /// </summary>
        private const string SpurRangeSpectrum = "RangeSpectrum";
        /// <summary>
        /// Personality passed to the instrument session when querying signal configuration state
        /// and the active result name, so those queries are scoped to SpecAn.
        /// </summary>
        private readonly RFmxInstrMXPersonalities _personalityID = RFmxInstrMXPersonalities.SpecAn;
        private string _activeSignalName = string.Empty;
        /// <summary>
        /// The result that result-scoped calls (Initiate, analysis, wait, status checks, and result
        /// selectors) address. ChangeResult replaces only this field, while the signal-change paths
        /// reset it to the active result.
        /// </summary>
        private Result _currentResult = new(string.Empty, ResultType.ActiveResult);
        /// <summary>
        /// The result the session reports as active for the current signal, or an empty-named
        /// result when the signal is not committed. GetAllResults always lists it first.
        /// </summary>
        private Result _activeResult = new(string.Empty, ResultType.ActiveResult);
        /// <summary>
        /// Name of the result copy made by Initiate before a new measurement starts, with the
        /// signal specifier stripped. It stays empty until a cache succeeds and is reset to empty
        /// when caching throws.
        /// </summary>
        private string _cachedResultName = string.Empty;

        /// <summary>
        /// Translates the framework's peak-search direction into the RFmx next-peak option for
        /// NextPeak. Only these three directions are present, so any other MarkerPeakSearch value
        /// makes the lookup throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<MarkerPeakSearch,  RFmxSpecAnMXMarkerNextPeak> _specAnNextPeakForRFSigAnPeakSearch = new()
        {
            {MarkerPeakSearch.Left, RFmxSpecAnMXMarkerNextPeak.NextLeft },
            {MarkerPeakSearch.Right, RFmxSpecAnMXMarkerNextPeak.NextRight },
            {MarkerPeakSearch.NextHighest, RFmxSpecAnMXMarkerNextPeak.NextHighest }
        };

        /// <summary>
        /// Passed to GetSelectorString, this set would yield the active signal string followed by
        /// marker index 0, because the "SpecAnSignal" key prepends the signal and the "marker" key
        /// appends a marker specifier.
        /// </summary>
        private static readonly Dictionary<string, int> _markerIndexSelectorStringDictionary = new Dictionary<string, int>()
        {
            {"SpecAnSignal", 0},
            {"marker", 0}
        };

        /// <summary>
        /// Used by FetchAbsolutePowerTrace. Through GetSelectorString these two keys produce the
        /// active signal string plus a result specifier for the current result, or for the snapshot
        /// name when the current result is a snapshot.
        /// </summary>
        private readonly Dictionary<string, int> _acpAbsolutePowersTraceSelectorStringDictionary = new Dictionary<string, int>()
        {
            {"SpecAnSignal", 0 },
            {"SpecAnResult", 0 }
        };
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ModeOperations"/> class.
        /// </summary>
        /// <param name="limitedConfigurationChangeAttributeInfo">The attribute info for limited configuration changes.</param>
        public ModeOperations(RFmxAttributeInfo limitedConfigurationChangeAttributeInfo)
        {
            // Stored once and exposed unchanged through the get-only property.
            LimitedConfigurationChangeAttributeInfo = limitedConfigurationChangeAttributeInfo;
        }

        #endregion Constructor

        #region Properties
        /// <summary>
        /// Gets or sets the SpecAn signal configuration.
        /// </summary>
        private RFmxSpecAnMX SpecAn { get; set; }

        /// <inheritdoc/>
        public string ActiveSignalName
        {
            get
            {
                // Set only by the initialize and signal-change paths. Empty means the session's
                // default SpecAn signal configuration is in use.
                return _activeSignalName;
            }
        }

        /// <inheritdoc/>
        public string CurrentResultName
        {
            // The name alone; for snapshot results the separate SnapshotResultName is what the
            // selector-building paths use instead.
            get { return _currentResult.ResultName; }
        }

        /// <inheritdoc/>
        public Result CurrentResult
        {
            get { return _currentResult; }
        }

        /// <summary>
        /// Gets the RFmx platform id of the mode.
        /// </summary>
        public RFmxInstrMXPersonalities PersonalityID
        {
            get { return _personalityID; }
        }

        /// <inheritdoc/>
        public bool CachedResultAvailable
        {
            // True after Initiate has cached a result and that cache call succeeded. A failed
            // cache resets the name to empty, so this turns false again.
            get { return _cachedResultName != string.Empty; }
        }

        /// <inheritdoc/>
        public RFmxAttributeInfo LimitedConfigurationChangeAttributeInfo { get; }
        #endregion

        #region Private Methods
        /// <summary>
        /// Collects Real and Imaginary Data
        /// </summary>
        /// <param name="data">The Waveform Data</param>
        static private Tuple<float[], float[]> CollectRealImaginaryData(ComplexWaveformSampleCollection<ComplexSingle> data)
        {
            // Both arrays match the sample count, so index i in each refers to the same complex
            // sample.
            float[] RealData = new float[data.Count];
            float[] ImaginaryData = new float[data.Count];

            // Splits every sample into its real and imaginary parts. An empty collection yields
            // two empty arrays.
            for (int i = 0; i < data.Count; i++)
            {
                RealData[i] = data[i].Value.Real;
                ImaginaryData[i] = data[i].Value.Imaginary;
            }

            // Item1 holds the real parts and Item2 the imaginary parts; the AMPM helpers rely on
            // this order to build their two output waveforms.
            return Tuple.Create(RealData, ImaginaryData);
        }

        /// <summary>
        /// Wraps a float array as an analog waveform and copies over the timing, channel name and
        /// unit, so the real and imaginary halves of one complex waveform keep identical timing.
        /// </summary>
        private static AnalogWaveform<float> CreateAnalogWaveformFromDataArray(float[] dataArray, PrecisionWaveformTiming precisionTiming, string channelName, string unitDescription)
        {
            AnalogWaveform<float> analogWaveform = AnalogWaveform<float>.FromArray1D(dataArray);
            analogWaveform.PrecisionTiming = precisionTiming;
            analogWaveform.ChannelName = channelName;
            analogWaveform.UnitDescription = unitDescription;
            return analogWaveform;
        }



        /// <summary>
        /// Fetches the AMPM processed mean acquired waveform and splits it into two real-valued
        /// waveforms: index 0 holds the real (I) part and index 1 the imaginary (Q) part, both with
        /// the same timing, label and volt unit. Only the first selector string is used, so the
        /// array must contain at least one element. The returned status comes from the single RFmx
        /// fetch call.
        /// </summary>
        private int FetchProcessedMeanAcquiredWaveform(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms)
        {
            if (selectorStrings is null)
            {
                throw new ArgumentNullException("selectorStrings");
            }

            int status = 0;
            ComplexWaveform<ComplexSingle> complexWaveform = null;

            // The signal specifier is removed because the SpecAn object is already bound to a
            // signal; only the remaining result and sub-specifiers are passed through.
            status = SpecAn.Ampm.Results.FetchProcessedMeanAcquiredWaveform(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorStrings[0]), timeout, ref complexWaveform);

            var waveData = CollectRealImaginaryData(complexWaveform.Samples);

            analogWaveforms = new AnalogWaveform<float>[]
            {
                CreateAnalogWaveformFromDataArray(waveData.Item1, complexWaveform.PrecisionTiming, Strings.AMPMMeanAcquiredWaveformLabel, InstrumentFramework.Resources.Strings.V),
                CreateAnalogWaveformFromDataArray(waveData.Item2, complexWaveform.PrecisionTiming, Strings.AMPMMeanAcquiredWaveformLabel, InstrumentFramework.Resources.Strings.V),
            };

            return status;
        }

        /// <summary>
        /// Mirrors FetchProcessedMeanAcquiredWaveform for the processed reference waveform: the
        /// complex samples fetched for the first selector string become a two-element array, real
        /// part at index 0 and imaginary part at index 1, with the reference-waveform label and
        /// volt unit.
        /// </summary>
        private int FetchProcessedReferenceWaveform(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms)
        {
            if (selectorStrings is null)
            {
                throw new ArgumentNullException("selectorStrings");
            }

            int status = 0;
            ComplexWaveform<ComplexSingle> complexWaveform = null;

            status = SpecAn.Ampm.Results.FetchProcessedReferenceWaveform(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorStrings[0]), timeout, ref complexWaveform);

            var waveData = CollectRealImaginaryData(complexWaveform.Samples);

            analogWaveforms = new AnalogWaveform<float>[]
            {
                CreateAnalogWaveformFromDataArray(waveData.Item1, complexWaveform.PrecisionTiming, Strings.AMPMReferenceWaveformLabel, InstrumentFramework.Resources.Strings.V),
                CreateAnalogWaveformFromDataArray(waveData.Item2, complexWaveform.PrecisionTiming, Strings.AMPMReferenceWaveformLabel, InstrumentFramework.Resources.Strings.V),
            };

            return status;
        }

        /// <summary>
        /// Asks the instrument session which result is active for the current signal under the
        /// SpecAn personality. Any exception is swallowed and returns an empty name, which
        /// ChangeSignalConfigurationName then stores as the active result name.
        /// </summary>
        private string GetActiveResultName(RFmxInstrMX instrSession)
        {
            var resultName = string.Empty;
            int signalConfigState = 0;
            try
            {
                var signalSelectorString = SelectorStringUtility.BuildSignalString(ActiveSignalName);
                instrSession.GetActiveResultName(signalSelectorString, PersonalityID, out resultName, out signalConfigState);
            }
            catch (Exception)
            {
                return string.Empty;
            }

            return resultName;
        }

        /// <summary>
        /// Builds the signal and result portion of a selector string. The mode append actions run
        /// first on an initially empty string; the signal string is then placed in front of
        /// whatever they built, and the result specifier goes at the end. For a snapshot current
        /// result the result specifier uses SnapshotResultName instead of ResultName. With neither
        /// key present and no actions, the result is an empty string.
        /// </summary>
        private string GetStringSpecifiers(IDictionary<string, int> selectorStringDictionary, IEnumerable<SelectorStringActionBuilder.ModeSelectorStringBuilderDelegate> stringAppendActions)
        {
            string selectorString = string.Empty;

            foreach (var action in stringAppendActions)
            {
                action(this, selectorStringDictionary, ref selectorString);
            }

            if (selectorStringDictionary.ContainsKey("SpecAnSignal"))
            {
                // Prepending matters: the signal specifier must lead the selector even though the
                // append actions ran before it.
                selectorString = SelectorStringUtility.AppendSelectorString(SelectorStringUtility.BuildSignalString(_activeSignalName), selectorString);
            }

            if (selectorStringDictionary.ContainsKey("SpecAnResult"))
            {
                var resultName = CurrentResult.ResultType.Equals(ResultType.SnapshotResult) ? CurrentResult.SnapshotResultName : CurrentResult.ResultName;
                selectorString = SelectorStringUtility.AppendSelectorString(selectorString, RFmxSpecAnMX.BuildResultString(resultName));
            }

            return selectorString;
        }

        /// <summary>
        /// Picks the result that marker calls should read. While a measurement is still running, or
        /// when its status cannot be read, the name cached by Initiate is used, which may be empty
        /// if nothing was cached; once the measurement is done, the current result name is used.
        /// </summary>
        private string GetResultName()
        {
            if (!GetMeasurementDoneStatus())
            {
                return _cachedResultName;
            }

            return CurrentResultName;
        }

        /// <summary>
        /// Converts any exception from the status check into false, so callers such as Initiate and
        /// GetResultName treat an unreadable status as not done instead of failing.
        /// </summary>
        private bool GetMeasurementDoneStatus()
        {
            bool measurementDone = false;
            try
            {
                measurementDone = IsMeasurementDone();
            }
            catch (Exception)
            {
                measurementDone = false;
            }

            return measurementDone;
        }
        #endregion

        /// <inheritdoc/>
        public void Initialize(string signalName, RFmxInstrMX instrSession)
        {
            // Initialization is the same as switching to the named signal: it selects the
            // configuration and resets both active and current results from the session.
            ChangeSignalConfigurationName(signalName, instrSession);
        }

        /// <inheritdoc/>
        public void InitializeForMonitorMode(string signalName, Result result, RFmxInstrMX instrSession)
        {
            // Unlike ChangeSignalConfigurationName, this path does not query the session for state
            // or the active result; the caller-supplied result becomes both active and current.
            _activeSignalName = signalName;

            // A null or empty name selects the session's default SpecAn signal configuration; any
            // other name selects or creates the named one.
            if (string.IsNullOrEmpty(signalName) || signalName.Equals(string.Empty))
            {
                SpecAn = instrSession.GetSpecAnSignalConfiguration();
            }
            else
            {
                SpecAn = instrSession.GetSpecAnSignalConfiguration(signalName);
            }

            _activeResult = result;
            _currentResult = result;
        }

        /// <inheritdoc/>
        public void ChangeSignalConfigurationName(string newSignalName, RFmxInstrMX instrSession)
        {
            // Stored before the session queries below, because BuildSignalString reads this field
            // to form the selector for the state and active-result lookups.
            _activeSignalName = newSignalName;

            if (string.IsNullOrEmpty(newSignalName) || newSignalName.Equals(string.Empty))
            {
                SpecAn = instrSession.GetSpecAnSignalConfiguration();
            }
            else
            {
                SpecAn = instrSession.GetSpecAnSignalConfiguration(newSignalName);
            }

            // Initial value Invalid covers the case where the state query throws, so a signal that
            // cannot be queried falls through to the empty active result.
            RFmxInstrMXSignalConfigurationState sigConfigState = RFmxInstrMXSignalConfigurationState.Invalid;
            ulong numberOfResults = 0;

            try
            {
                var selectorString = SelectorStringUtility.BuildSignalString(_activeSignalName);
                instrSession.GetSignalConfigurationState(selectorString, _personalityID, out sigConfigState, out numberOfResults);
            }
            catch (Exception)
            {
                // Signal configuration does not exist yet
            }

            // Only a committed signal has an active result to look up; otherwise the active result
            // is given an empty name.
            if (sigConfigState == RFmxInstrMXSignalConfigurationState.Committed)
            {
                _activeResult = new Result(GetActiveResultName(instrSession), ResultType.ActiveResult);
            }
            else
            {
                _activeResult = new Result("", ResultType.ActiveResult);
            }

            // Switching signals discards any result chosen through ChangeResult, so later
            // operations target the new signal's active result.
            _currentResult = _activeResult;
        }

        /// <inheritdoc/>
        public void ChangeResult(Result newResult)
        {
            // Affects only the target of later result-scoped calls; the active result and the
            // cached result name stay as they are.
            _currentResult = newResult;
        }

        /// <inheritdoc/>
        public IEnumerable<Result> GetAllResults()
        {
            // Defaults used when the named-result query throws: an empty name list and no
            // snapshot, so only the active result is returned.
            var namedResultNames = new string[0];
            bool snapshotResultAvailable = false;

            try
            {
                SpecAn.GetAllNamedResultNames(string.Empty, out namedResultNames, out snapshotResultAvailable);
            }
            catch (Exception)
            {
            }

            var allResults = new List<Result>();

            foreach (var namedResultName in namedResultNames)
            {
                // Example: names A and B with active result A produce A as ActiveResult and B as
                // NamedResult before de-duplication.
                var resultType = namedResultName.Equals(_activeResult.ResultName) ? ResultType.ActiveResult : ResultType.NamedResult;
                allResults.Add(new Result(namedResultName, resultType));
            }

            if (snapshotResultAvailable)
            {
                var defaultSnapshotResultName = "";
                // The snapshot entry has an empty name, so it is marked active only when the
                // active result name is also empty.
                var resultType = defaultSnapshotResultName.Equals(_activeResult.ResultName) ? ResultType.ActiveResult : ResultType.NamedResult;
                allResults.Add(new Result(defaultSnapshotResultName, "**Result", resultType));
            }

            // Removes every entry sharing the active name, including an empty-named snapshot entry
            // when the active name is empty, so the active result appears exactly once after the
            // insert below.
            allResults.RemoveAll(result => result.ResultName.Equals(_activeResult.ResultName));

            // The active result always comes first, even when the session listed no results or did
            // not list its name. For names A and B with active A, the final list is active A
            // followed by named B.
            allResults.Insert(0, _activeResult);

            return allResults;
        }

        /// <inheritdoc/>
        public int AbortMeasurements(string selectorString)
        {
            // Passes the caller's selector string unchanged, without stripping the signal
            // specifier as most forwarding methods do.
            return SpecAn.AbortMeasurements(selectorString);
        }

        /// <inheritdoc/>
        public int Commit(string selectorString)
        {
            return SpecAn.Commit(selectorString);
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Setting the property to null after disposing makes a second Dispose call a no-op.
            if (SpecAn != null)
            {
                SpecAn.Dispose();
                SpecAn = null;
            }
        }

        /// <inheritdoc/>
        public int GetSelectorString(IDictionary<string, int> selectorStringDictionary, out string value, SelectorStringActionBuilder selectorStringActionBuilder = null)
        {
            // When no action builder is given, an empty action list is used, so only the signal
            // and result keys shape the initial string.
            string selectorString = GetStringSpecifiers(selectorStringDictionary, selectorStringActionBuilder?.ModeSelectorStringAppendActions ?? new List<SelectorStringActionBuilder.ModeSelectorStringBuilderDelegate>());

            // Each remaining key appends one indexed specifier, matched by substring and in the
            // order of the checks below, so a key containing "Carrier" is treated as a carrier
            // even if it also contains "Offset". Matching is case-sensitive.
            foreach (var setElement in selectorStringDictionary)
            {
                if (setElement.Key.Contains("SpecAnSignal") ||
                    setElement.Key.Contains("SpecAnResult"))
                {
                    // These two keys were already handled by GetStringSpecifiers and must not be
                    // appended again.
                    continue;
                }

                if (setElement.Key.Contains("Carrier"))
                {
                    selectorString = RFmxSpecAnMX.BuildCarrierString2(selectorString, setElement.Value);
                }
                else if (setElement.Key.Contains("Offset"))
                {
                    selectorString = RFmxSpecAnMX.BuildOffsetString2(selectorString, setElement.Value);
                }
                else if (setElement.Key.Contains("harmonics"))
                {
                    selectorString = RFmxSpecAnMX.BuildHarmonicString2(selectorString, setElement.Value);
                }
                else if (setElement.Key.Contains("marker"))
                {
                    selectorString = RFmxSpecAnMX.BuildMarkerString2(selectorString, setElement.Value);
                }
                else if (setElement.Key.Contains("spurRange") || setElement.Key.Contains("phaseNoiseRange"))
                {
                    selectorString = RFmxSpecAnMX.BuildRangeString2(selectorString, setElement.Value);
                }
                else if (setElement.Key.Contains("spurList"))
                {
                    selectorString = RFmxSpecAnMX.BuildSpurString2(selectorString, setElement.Value);
                }
                else if (setElement.Key.Contains("imIntermod"))
                {
                    selectorString = RFmxSpecAnMX.BuildIntermodString(selectorString, setElement.Value);
                }
                else if (setElement.Key.Contains("semSegment"))
                {
                    // SEM segment keys are expressed as offset specifiers in RFmx, so they reuse
                    // the offset builder.
                    selectorString = RFmxSpecAnMX.BuildOffsetString2(selectorString, setElement.Value);
                }
                else if (setElement.Key.Contains("pavtSegment"))
                {
                    selectorString = RFmxSpecAnMX.BuildSegmentString(selectorString, setElement.Value);
                }
                else
                {
                    // A key matching none of the patterns clears everything built so far,
                    // including the signal and result parts; later keys then append to the empty
                    // string.
                    selectorString = string.Empty;
                }
            }

            value = selectorString;
            // Always returns 0; the status code does not reflect the outcome of the string
            // building.
            return 0;
        }

        /// <inheritdoc/>
        public void GetSnapshotStringSpecifiers(IDictionary<string, int> selectorStringDictionary, ref string selectorString)
        {
            // Appends a result specifier naming the snapshot only when the current result is a
            // snapshot and the dictionary asks for the signal but not the result. When
            // "SpecAnResult" is present, GetStringSpecifiers has already appended the snapshot
            // name, so appending here would duplicate it.
            if (_currentResult.IsSnapshot() && selectorStringDictionary.ContainsKey("SpecAnSignal")
                && !selectorStringDictionary.ContainsKey("SpecAnResult"))
            {
                string resultName = CurrentResult.SnapshotResultName;
                selectorString = SelectorStringUtility.AppendSelectorString(selectorString, RFmxSpecAnMX.BuildResultString(resultName));
            }
        }

        /// <inheritdoc/>
        public int Initiate()
        {
            // Before initiating the measurement cache the result name if a measurement is available
            if (GetMeasurementDoneStatus())
            {
                // Caches the current result under a new name so its data stays readable while the
                // next measurement overwrites the current result; marker calls use this cached
                // name through GetResultName until the new measurement completes.
                try
                {
                    SpecAn.CacheResult(RFmxSpecAnMX.BuildResultString(CurrentResultName), out _cachedResultName);
                    // The returned name is kept without its signal part, because marker calls
                    // later build a result string from it and combine it with selectors that have
                    // their own signal specifier removed.
                    _cachedResultName = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(_cachedResultName);
                }
                catch (Exception)
                {
                    _cachedResultName = string.Empty;
                }
            }
            // The measurement always runs on the current result, with an empty selector string,
            // whether or not the cache step succeeded.
            return SpecAn.Initiate("", CurrentResultName);
        }

        /// <inheritdoc/>
        public void AnalyzeIQWaveform(ComplexWaveform<ComplexSingle> waveform)
        {
            // Analyzes a caller-supplied IQ waveform against the current result instead of
            // acquiring from hardware; results are then fetched through the same current result.
            SpecAn.AnalyzeIQ1Waveform("", CurrentResultName, waveform, true, 0);
        }

        /// <inheritdoc/>
        public void AnalyzeSpectrumWaveform(Spectrum<float> spectrum)
        {
            // Spectrum counterpart of AnalyzeIQWaveform, again targeting the current result name.
            SpecAn.AnalyzeSpectrum1Waveform("", CurrentResultName, spectrum, true, 0);
        }

        /// <inheritdoc/>
        public int WaitForMeasurementComplete(double timeout, IInstrumentNotificationCollection notificationCollection)
        {
            // Waits on the current result only; if ChangeResult has moved the current result since
            // Initiate, this waits on the new one.
            return SpecAn.WaitForMeasurementComplete(RFmxSpecAnMX.BuildResultString(CurrentResultName), timeout);
        }

        /// <inheritdoc/>
        public int FetchIMSpectrum(string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums)
        {
            if (selectorStrings is null)
            {
                throw new ArgumentNullException("selectorStrings");
            }

            int status = 0;
            // One spectrum per selector string, in the same order.
            spectrums = new Spectrum<float>[selectorStrings.Length];

            // Fetch IM averaged spectrum values
            for (int spectrumIndex = 0; spectrumIndex < selectorStrings.Length; spectrumIndex++)
            {
                Spectrum<float> spectrum = null;
                // The loop position is passed as the spectrum index, so selectorStrings[i] yields
                // spectrum i. The returned status reflects only the last fetch.
                status = SpecAn.IM.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorStrings[spectrumIndex]), timeout, spectrumIndex, ref spectrum);
                // Relies on the fetch having filled the ref spectrum; the channel name is set
                // afterwards for display.
                spectrum.ChannelName = RFSigAnStrings.Spectrum;
                spectrums[spectrumIndex] = spectrum;
            }

            return status;
        }

        /// <inheritdoc/>
        public int PeakSearch(string selectorString, out int numberOfPeaks)
        {
            string markerSelectorString = selectorString;
            markerSelectorString = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(markerSelectorString);

            // The result name comes from GetResultName, so a peak search during a running
            // measurement works on the cached copy instead of the result being overwritten.
            markerSelectorString = SelectorStringUtility.AppendSelectorString(RFmxSpecAnMX.BuildResultString(GetResultName()), markerSelectorString);

            return SpecAn.Marker.Results.PeakSearch(markerSelectorString, out numberOfPeaks);
        }

        /// <inheritdoc/>
        public int NextPeak(string selectorString, MarkerPeakSearch markerPeakSearch, out bool peaksFound)
        {
            string markerSelectorString = selectorString;
            markerSelectorString = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(markerSelectorString);

            markerSelectorString = SelectorStringUtility.AppendSelectorString(RFmxSpecAnMX.BuildResultString(GetResultName()), markerSelectorString);

            // The direction is translated through the lookup table; an unmapped direction throws
            // before RFmx is called.
            return SpecAn.Marker.Results.NextPeak(markerSelectorString, _specAnNextPeakForRFSigAnPeakSearch[markerPeakSearch], out peaksFound);
        }

        /// <inheritdoc/>
        public int FetchXY(string selectorString, out double xLocation, out double yLocation)
        {
            string selectorSpecifierString = selectorString;
            selectorSpecifierString = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorSpecifierString);

            // Like PeakSearch and NextPeak, the result specifier is placed before the marker
            // selector and uses the cached result while a measurement is running.
            selectorSpecifierString = SelectorStringUtility.AppendSelectorString(RFmxSpecAnMX.BuildResultString(GetResultName()), selectorSpecifierString);

            return SpecAn.Marker.Results.FetchXY(selectorSpecifierString, out xLocation, out yLocation);
        }

        /// <inheritdoc/>
        public int FetchIQTrace(string selectorString, double timeout, int recordNumber, out IEnumerable<GenericWaveform<ComplexSingle>> dataArray)
        {
#pragma warning disable 0612 // type or member is obsolete
            ComplexWaveform<ComplexSingle> outputWaveform = null;
            // Fetches the given record with delete-on-fetch set to Yes, so the record's data is
            // removed in RFmx once read.
            int status = SpecAn.IQ.Results.FetchDataOverrideBehavior(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString),
                                                        timeout, recordNumber, -1, RFmxSpecAnMXIQDeleteOnFetch.Yes, ref outputWaveform);

            // Only raw samples go into the generic waveform, so the timing is kept separately in
            // the extended properties below.
            var newWaveform = new GenericWaveform<ComplexSingle>(RFSigAnStrings.TraceLabel, outputWaveform.GetRawData());

            newWaveform.ExtendedProperties.Add("PrecisionWaveformTiming", outputWaveform.PrecisionTiming);

            // Always returns a single-element sequence, regardless of record count.
            dataArray = new List<GenericWaveform<ComplexSingle>>() { newWaveform };
#pragma warning restore 0612
            return status;
        }

        /// <inheritdoc/>
        public int FetchChPSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return SpecAn.Chp.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        /// <inheritdoc/>
        public int FetchSpectrumSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return SpecAn.Spectrum.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        /// <inheritdoc/>
        public int FetchSpectrumPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            return SpecAn.Spectrum.Results.FetchPowerTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref analogWaveform);
        }

        /// <inheritdoc/>
        public int FetchObwSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return SpecAn.Obw.Results.FetchSpectrumTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        /// <inheritdoc/>
        public int FetchSemSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return SpecAn.Sem.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        /// <inheritdoc/>
        public int FetchSemAbsoluteMaskTrace(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            int status = SpecAn.Sem.Results.FetchAbsoluteMaskTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);

            // The fetch fills the ref spectrum first; the channel name is overwritten afterwards
            // so the mask trace is labeled in plots.
            spectrum.ChannelName = RFSigAnStrings.AbsoluteMask;
            return status;
        }

        /// <inheritdoc/>
        public int FetchSemRelativeMaskTrace(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            int status = SpecAn.Sem.Results.FetchRelativeMaskTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
            spectrum.ChannelName = RFSigAnStrings.RelativeMask;
            return status;
        }

        /// <inheritdoc/>
        public int FetchTxPAnalogWaveform(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            var status = SpecAn.Txp.Results.FetchPowerTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref analogWaveform);
            // Overwrites whatever channel name the fetch produced with the power-trace label.
            analogWaveform.ChannelName = RFSigAnStrings.PowerTrace;
            return status;
        }

        /// <inheritdoc/>
        public int FetchSpurSpectrum(string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums)
        {
            if (selectorStrings is null)
            {
                throw new ArgumentNullException("selectorStrings");
            }

            int status = 0;
            // One spectrum per spur range selector, in input order. The returned status reflects
            // only the last range fetched.
            spectrums = new Spectrum<float>[selectorStrings.Length];

            // Fetch spectrum results for spur
            for (int rangeIndex = 0; rangeIndex < selectorStrings.Length; rangeIndex++)
            {
                Spectrum<float> spectrum = null;
                status = SpecAn.Spur.Results.FetchRangeSpectrumTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorStrings[rangeIndex]), timeout, ref spectrum);
                spectrum.ChannelName = SpurRangeSpectrum;
                spectrums[rangeIndex] = spectrum;
            }

            return status;
        }

        /// <summary>
        /// Fetches one harmonic power trace per selector string and names each by its position,
        /// e.g. index 2 becomes the Harmonics resource text followed by " 2". The status returned
        /// is that of the final fetch.
        /// </summary>
        public int FetchHarmAnalogWaveform(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms)
        {
            if (selectorStrings is null)
            {
                throw new ArgumentNullException("selectorStrings");
            }

            int status = 0;
            analogWaveforms = new AnalogWaveform<float>[selectorStrings.Length];

            // Fetch harmonic results for multiple harmonic arrows
            for (int harmonicIndex = 0; harmonicIndex < selectorStrings.Length; harmonicIndex++)
            {
                AnalogWaveform<float> analogWaveform = null;
                status = SpecAn.Harm.Results.FetchHarmonicPowerTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorStrings[harmonicIndex]), timeout, ref analogWaveform);
                analogWaveform.ChannelName = String.Format("{0} {1}", RFSigAnStrings.Harmonics, harmonicIndex);
                analogWaveforms[harmonicIndex] = analogWaveform;
            }

            return status;
        }

        /// <inheritdoc/>
        public int FetchAcpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return SpecAn.Acp.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        /// <inheritdoc/>
        public int FetchAbsolutePowerTrace(string[] selectorStrings, double timeout, out Spectrum<Single>[] spectrums)
        {
            // Fetches one ACP absolute power trace per entry, each given a plot X position derived
            // from whether its selector string contains lowercase "offset". Position starts at -1,
            // adds 1 for each non-offset entry and 0.5 for each offset entry, then is rounded up.
            // Example: carrier, offset, offset gives -1+1=0 (0), 0.5 (1), 1.0 (1), so each pair of
            // consecutive offset entries shares one X position.
            if (selectorStrings is null)
            {
                throw new ArgumentNullException("selectorStrings");
            }

            string selectorString;
            int status = 0;
            double visualSpecifierXLocation = -1;
            spectrums = new Spectrum<float>[selectorStrings.Length];
            // The fetch selector is built from the fixed signal-and-result dictionary, not from
            // the caller's strings; those strings only decide the X positions, while the loop
            // index picks the trace.
            GetSelectorString(_acpAbsolutePowersTraceSelectorStringDictionary, out selectorString);

            // Fetch spectrum results for adjacent channels
            for (int i = 0; i < selectorStrings.Length; i++)
            {
                status = SpecAn.Acp.Results.FetchAbsolutePowersTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, i, ref spectrums[i]);

                if (selectorStrings[i].Contains("offset"))
                {
                    visualSpecifierXLocation += 0.5;
                }
                else
                {
                    visualSpecifierXLocation += 1;
                }
                // The value is stored as an int under PlotVisualSpecifierTag for the plotting code
                // to read.
                spectrums[i].ExtendedProperties.Add(PlotVisualSpecifierTag, (int)Math.Ceiling(visualSpecifierXLocation));
            }

            return status;
        }

        /// <inheritdoc/>
        public int ConfigureNFFrequencyListStepSize(string selectorString, double startFrequency, double stopFrequency, double stepSize)
        {
            string nfSelectorString = selectorString;
            nfSelectorString = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(nfSelectorString);

            // The selector string reaches RFmx without its signal specifier; start, stop and step
            // are passed through unchanged.
            return SpecAn.NF.Configuration.ConfigureFrequencyListStartStopStep(nfSelectorString, startFrequency, stopFrequency, stepSize);
        }

        /// <inheritdoc/>
        public int ConfigureNFFrequencyListPoints(string selectorString, double startFrequency, double stopFrequency, int points)
        {
            string nfSelectorString = selectorString;
            nfSelectorString = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(nfSelectorString);

            // Same as the step-size variant, but the frequency list is defined by a point count
            // instead of a step.
            return SpecAn.NF.Configuration.ConfigureFrequencyListStartStopPoints(nfSelectorString, startFrequency, stopFrequency, points);
        }

        /// <inheritdoc/>
        public int NFRecommendReferenceLevel(string selectorString, double dutMaxGain, double dutMaxNoiseFigure)
        {
            double referenceLevel;
            string nfSelectorString = selectorString;
            nfSelectorString = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(nfSelectorString);

            // Returns only the RFmx status; the recommended reference level is written to a local
            // variable.
            return SpecAn.NF.Configuration.RecommendReferenceLevel(nfSelectorString, dutMaxGain, dutMaxNoiseFigure, out referenceLevel);
        }

        /// <inheritdoc/>
        public int ConfigurePavtMeasurementStartTimeStep(string selectorString, int numberOfSegments, double segmentZeroMeasurementStartTime, double segmentInterval)
        {
            selectorString = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString);
            // Start time and interval are forwarded with the segment count; RFmx derives each
            // segment's start from them.
            return SpecAn.Pavt.Configuration.ConfigureSegmentStartTimeStep(selectorString, numberOfSegments, segmentZeroMeasurementStartTime, segmentInterval);
        }

        /// <inheritdoc/>
        public int ResetAttribute(string selectorString, int identifier)
        {
            string setSelectorString = selectorString;
            setSelectorString = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(setSelectorString);

            // The integer identifier is cast directly to the SpecAn property ID enum, so callers
            // must pass a SpecAn property identifier.
            return SpecAn.ResetAttribute(setSelectorString, (RFmxSpecAnMXPropertyId)identifier);
        }

        /// <summary>
        /// Performs no work and always returns 0.
        /// </summary>
        public int ImportGenerationConfiguration(string filePath)
        {
            return 0;
        }
        /// <inheritdoc/>
        public int ConfigureMarkerXLocation(string selectorString, double xLocation)
        {
            string markerSelectorString = selectorString;
            markerSelectorString = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(markerSelectorString);

            // Configures the marker X location on the marker named by the selector, minus the
            // signal specifier; unlike FetchXY, no result specifier is added here.
            return SpecAn.Marker.Configuration.ConfigureXLocation(markerSelectorString, xLocation);
        }

        /// <inheritdoc/>
        public int ConfigureMarkerYLocation(string selectorString, double yLocation)
        {
            string markerSelectorString = selectorString;
            markerSelectorString = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(markerSelectorString);

            return SpecAn.Marker.Configuration.ConfigureYLocation(markerSelectorString, yLocation);
        }

        /// <inheritdoc/>
        public int ConfigureFrequencyStartStop(string selectorString, double startFrequency, double stopFrequency)
        {
            string spectrumSelectorString = selectorString;
            spectrumSelectorString = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(spectrumSelectorString);

            // Configures the Spectrum measurement's start and stop frequencies directly on the
            // signal-bound object.
            return SpecAn.Spectrum.Configuration.ConfigureFrequencyStartStop(spectrumSelectorString, startFrequency, stopFrequency);
        }

        /// <inheritdoc/>
        public bool IsMeasurementDone()
        {
            bool isCompleted = false;
            // Checks the current result, not the cached one. Exceptions from RFmx propagate here;
            // GetMeasurementDoneStatus is the wrapper that turns them into false.
            SpecAn.CheckMeasurementStatus(RFmxSpecAnMX.BuildResultString(CurrentResultName), out isCompleted);
            return isCompleted;
        }

        /// <inheritdoc/>
        public int EnableDefaultMeasurement()
        {
            // Selects only the Spectrum measurement for the signal, with the final argument set to
            // true.
            return SpecAn.SelectMeasurements("", RFmxSpecAnMXMeasurementTypes.Spectrum, true);
        }

        /// <inheritdoc/>
        public void AutoLevel(double measurementInterval, double measurementBandwidth)
        {
            double suggestedReferenceLevel = 0;
            // RFmx takes bandwidth before interval, so the argument order differs from this
            // method's parameters. The suggested reference level is not returned to the caller.
            SpecAn.AutoLevel("", measurementBandwidth, measurementInterval, out suggestedReferenceLevel);
        }

        /// <inheritdoc/>
        public void GetSelectedPorts(out string selectedPorts)
        {
            // Queries with an empty selector string, so it reads the ports for the signal as a
            // whole.
            SpecAn.GetSelectedPorts("", out selectedPorts);
        }

        /// <inheritdoc/>
        public int FetchCCDFGaussianProbabilitiesAnalogWaveform(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            var status = SpecAn.Ccdf.Results.FetchGaussianProbabilitiesTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref analogWaveform);
            // The fetched trace is relabeled with the Gaussian-probabilities name for display.
            analogWaveform.ChannelName = RFSigAnStrings.GaussianProbabilitiesTrace;
            return status;
        }

        /// <inheritdoc/>
        public int FetchCCDFProbabilitiesAnalogWaveform(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            var status = SpecAn.Ccdf.Results.FetchProbabilitiesTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref analogWaveform);
            // Relabeled with the probabilities-trace name once the fetch has filled the waveform.
            analogWaveform.ChannelName = RFSigAnStrings.ProbabilitiesTrace;
            return status;
        }

        /// <inheritdoc/>
        public int FetchSmoothedPointWaveform(string selectorString, double timeout, out PointWaveform pointWaveform)
        {
            float[] xValue = null;
            float[] yValue = null;

            int status = 0;

            status = SpecAn.PhaseNoise.Results.FetchSmoothedLogPlotTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref xValue, ref yValue);

            // Uses the shorter of the two arrays, so a length mismatch drops the extra values
            // instead of indexing past the end of either array.
            int numberOfLogPlotElements = Math.Min(xValue.Length, yValue.Length);
            Point[] points = new Point[numberOfLogPlotElements];

            for (int i = 0; i < numberOfLogPlotElements; i++)
            {
                points[i].X = xValue[i];
                points[i].Y = yValue[i];
            }

            // Point i pairs x value i with y value i.
            pointWaveform = new PointWaveform(RFSigAnStrings.PhaseNoiseSmoothedTrace, points);
            return status;
        }

        /// <inheritdoc/>
        public int FetchMeasuredPointWaveform(string selectorString, double timeout, out PointWaveform pointWaveform)
        {
            float[] xValue = null;
            float[] yValue = null;

            int status = 0;

            status = SpecAn.PhaseNoise.Results.FetchMeasuredLogPlotTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref xValue, ref yValue);

            // Same pairing rule as the smoothed trace: the point count is the shorter of the two
            // arrays.
            int numberOfLogPlotElements = Math.Min(xValue.Length, yValue.Length);
            Point[] points = new Point[numberOfLogPlotElements];

            for (int i = 0; i < numberOfLogPlotElements; i++)
            {
                points[i].X = xValue[i];
                points[i].Y = yValue[i];
            }

            pointWaveform = new PointWaveform(RFSigAnStrings.PhaseNoiseMeasuredTrace, points);
            return status;
        }

        /// <inheritdoc/>
        public int ConfigureReferenceWaveform(string selectorString, ComplexWaveform<ComplexSingle> referenceWaveform, int idleDurationPresent, int signalType)
        {
            // The two integers are cast directly to the RFmx AMPM enums, with no range check, so
            // callers must pass valid enum values.
            return SpecAn.Ampm.Configuration.ConfigureReferenceWaveform(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), referenceWaveform, (RFmxSpecAnMXAmpmReferenceWaveformIdleDurationPresent)idleDurationPresent, (RFmxSpecAnMXAmpmSignalType)signalType);
        }

        /// <inheritdoc/>
        public int FetchAMToAMPointWaveforms(string selectorString, double timeout, out IEnumerable<PointWaveform> amtoAmPointWaveforms)
        {
            int status = 0;
            float[] xValues = null;
            float[] yValues = null;
            float[] curveYValues = null;

            // RFmx fills three arrays: x values, measured y values and curve-fit y values.
            status = SpecAn.Ampm.Results.FetchAMToAMTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref xValues, ref yValues, ref curveYValues);
            // All arrays are sized from xValues, so the y and curve-fit arrays must hold at least
            // that many elements.
            var points = new Point[xValues.Length];
            var curvePoints = new Point[xValues.Length];
            for (int i = 0; i < xValues.Length; i++)
            {
                points[i].X = xValues[i];
                points[i].Y = yValues[i];
                curvePoints[i].X = xValues[i];
                curvePoints[i].Y = curveYValues[i];
            }

            // The order is fixed: the curve-fit waveform comes first and the measured waveform
            // second.
            amtoAmPointWaveforms = new PointWaveform[] {
                new PointWaveform(Strings.AMPMPointWaveformsCurveFitLabel, curvePoints),
                new PointWaveform(Strings.AMPMPointWaveformsMeasuredLabel, points)
            };
            return status;
        }

        /// <inheritdoc/>
        public int FetchAMToPMPointWaveforms(string selectorString, double timeout, out IEnumerable<PointWaveform> amtoPmPointWaveforms)
        {
            int status = 0;
            float[] xValues = null;
            float[] yValues = null;
            float[] curveYValues = null;

            // Same layout as the AM-to-AM fetch: shared x values with measured and curve-fit y
            // values.
            status = SpecAn.Ampm.Results.FetchAMToPMTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref xValues, ref yValues, ref curveYValues);
            var points = new Point[xValues.Length];
            var curvePoints = new Point[xValues.Length];
            for (int i = 0; i < xValues.Length; i++)
            {
                points[i].X = xValues[i];
                points[i].Y = yValues[i];
                curvePoints[i].X = xValues[i];
                curvePoints[i].Y = curveYValues[i];
            }

            // Curve fit at index 0 and measured at index 1, matching FetchAMToAMPointWaveforms.
            amtoPmPointWaveforms = new PointWaveform[] {
                new PointWaveform(Strings.AMPMPointWaveformsCurveFitLabel, curvePoints),
                new PointWaveform(Strings.AMPMPointWaveformsMeasuredLabel, points)
            };
            return status;
        }

        /// <inheritdoc/>
        public int FetchRelativePhaseTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            var status = SpecAn.Ampm.Results.FetchRelativePhaseTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref analogWaveform);
            // The relative phase trace is relabeled with the AMPM label once the fetch has filled
            // it.
            analogWaveform.ChannelName = Strings.AMPMRelativePhaseTraceLabel;
            return status;
        }

        /// <inheritdoc/>
        public int FetchRelativePowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            var status = SpecAn.Ampm.Results.FetchRelativePowerTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref analogWaveform);
            // Like the phase trace, the label is applied after the fetch fills the waveform.
            analogWaveform.ChannelName = Strings.AMPMRelativePowerTraceLabel;
            return status;
        }


        /// <inheritdoc/>
        public int FetchAMPMProcessedWaveform(string[] selectorStrings, double timeout, ProcessedWaveformType waveformType, out AnalogWaveform<float>[] analogWaveforms)
        {
            // The AMPM capability is a little different than other measurements - the RFmx .NET API does not provide a real-valued Q waveform as an output
            // so, we need to do some gymnastics in order to retrieve this data

            int status = 0;
            // Each helper returns two waveforms, real at index 0 and imaginary at index 1, both
            // using only selectorStrings[0].
            AnalogWaveform<float>[] meanAcquiredData;
            status = FetchProcessedMeanAcquiredWaveform(selectorStrings, timeout, out meanAcquiredData);
            AnalogWaveform<float>[] referenceData;
            // The status from this fetch replaces the one from the mean-acquired fetch, so the
            // returned status reflects this call.
            status = FetchProcessedReferenceWaveform(selectorStrings, timeout, out referenceData);

            // The enum value selects the real or imaginary part from both fetches, so it must be 0
            // or 1; any other value throws IndexOutOfRangeException.
            int index = (int)waveformType;

            // Output pairs the chosen component of the mean acquired waveform at index 0 with the
            // same component of the reference waveform at index 1.
            analogWaveforms = new AnalogWaveform<float>[]
            {
                meanAcquiredData[index],
                referenceData[index],
            };

            return status;
        }

        /// <inheritdoc/>
        public int FetchPAVTPhaseTrace(string selectorString, double timeout, int segmentIndex, ref AnalogWaveform<float> analogWaveform)
        {
            // The caller supplies the segment index explicitly, unlike the all-segments variant,
            // which uses array position.
            return SpecAn.Pavt.Results.FetchPhaseTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, segmentIndex, ref analogWaveform);
        }

        /// <inheritdoc/>
        public int FetchPAVTAllSegmentsPhaseTrace(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms)
        {
            int status = 0;
            // One segment per selector string; the loop index serves as both the output slot and
            // the segment index sent to RFmx.
            int numberOfSegments = selectorStrings.Length;
            analogWaveforms = new AnalogWaveform<float>[numberOfSegments];
            for (int segmentIndex = 0; segmentIndex < numberOfSegments; segmentIndex++)
            {
                // The ref argument writes straight into the array slot. The returned status comes
                // from the last segment fetched.
                status = SpecAn.Pavt.Results.FetchPhaseTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorStrings[segmentIndex]), timeout, segmentIndex, ref analogWaveforms[segmentIndex]);
            }

            return status;
        }
        /// <inheritdoc/>
        public int FetchPAVTAmplitudeTrace(string selectorString, double timeout, int segmentIndex, ref AnalogWaveform<float> analogWaveform)
        {
            // Single-segment amplitude fetch with an explicit segment index.
            return SpecAn.Pavt.Results.FetchAmplitudeTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, segmentIndex, ref analogWaveform);
        }

        /// <inheritdoc/>
        public int FetchPAVTAllSegmentsAmplitudeTrace(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms)
        {
            int status = 0;
            int numberOfSegments = selectorStrings.Length;
            // Same layout as the phase variant: slot i holds segment i's amplitude trace, and the
            // status comes from the last fetch.
            analogWaveforms = new AnalogWaveform<float>[numberOfSegments];
            for (int segmentIndex = 0; segmentIndex < numberOfSegments; segmentIndex++)
            {
                status = SpecAn.Pavt.Results.FetchAmplitudeTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorStrings[segmentIndex]), timeout, segmentIndex, ref analogWaveforms[segmentIndex]);
            }

            return status;
        }

        /// <inheritdoc/>
        public void SendSoftwareEdgeTrigger()
        {
            // Sends the software edge trigger for the signal-bound SpecAn object, with no selector
            // or result name.
            SpecAn.SendSoftwareEdgeTrigger();
        }
    }
}
