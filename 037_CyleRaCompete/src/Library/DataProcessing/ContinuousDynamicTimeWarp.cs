/*
 * Recognizes which of a fixed set of template time series best matches a live stream of vector
 * samples, using dynamic time warping. ProcessSample appends each sample to a circular buffer
 * sized to the average template length. Once the buffer is full, it periodically compares the
 * buffered window against every template and stores each DtwOutputInfo and similarity in arrays
 * indexed like Templates. TryMakePrediction reads only those stored similarities, so it reflects
 * current input only after a ProcessSample call that returned true. Optional normalization,
 * standardization, centering and smoothing are applied in the same way to input windows and to
 * templates, and preprocessed templates are cached until a preprocessing flag changes.
 */
using System;
using System.Linq;

namespace CyleRa.Compete.Library.DataProcessing
{
    public class ContinuousDynamicTimeWarp
    {
        #region Public Properties

        public TimeSeries[] Templates { get; }

        /// <summary>
        /// Counts samples received while the buffer is full; ProcessSample compares only when this
        /// count is a multiple of InputOverlap. Flush and Reset leave it unchanged.
        /// </summary>
        protected int inputSampleCounter;

        protected bool useNormalization;

        public bool UseNormalization
        {
            get => useNormalization;
            set
            {
                useNormalization = value;
                preprocessedTemplates = null; // invalidate template cache
            }
        }

        protected bool useCentering;

        public bool UseCentering
        {
            get => useCentering;
            set
            {
                useCentering = value;
                preprocessedTemplates = null; // invalidate template cache
            }
        }

        protected bool useStandardization;

        public bool UseStandardization
        {
            get => useStandardization;
            set
            {
                useStandardization = value;
                preprocessedTemplates = null; // invalidate template cache
            }
        }

        protected bool useSmoothing;

        public bool UseSmoothing
        {
            get => useSmoothing;
            set
            {
                useSmoothing = value;
                preprocessedTemplates = null; // invalidate template cache
            }
        }

        /// <summary>
        /// Read only when UseSmoothing is set; if it is null, GetPreprocessedTimeSeries leaves the
        /// series unsmoothed.
        /// </summary>
        public ITimeSeriesFilter SmoothingFilter { get; set; }

        /// <summary>
        /// Minimum similarity TryMakePrediction accepts. It starts as NaN, and TestSimilarity
        /// rejects every value while it is NaN, so no prediction is made until a number is
        /// assigned.
        /// </summary>
        public double SimilarityRejectionThreshold { get; set; }

        /// <summary>
        /// Index into Templates of the last accepted match, or null when TryMakePrediction rejected
        /// its best candidate or has not run.
        /// </summary>
        public int? CurrentPrediction { get; protected set; }

        /// <summary>
        /// A null prediction maps to index -1, which GetTemplate and GetTimeSeriesInfo both turn
        /// into null.
        /// </summary>
        public TimeSeries CurrentPredictedTemplate => GetTemplate(CurrentPrediction ?? -1);

        public DtwOutputInfo CurrentPredictedTemplateInfo => GetTimeSeriesInfo(CurrentPrediction ?? -1);

        #endregion

        #region Protected Properties

        /// <summary>
        /// Compares series using Euclidean distance between vectors.
        /// </summary>
        protected DynamicTimeWarp DTW { get; }

        /// <summary>
        /// Holds the most recent samples; its capacity, set in the constructor, is the length of
        /// every compared window.
        /// </summary>
        protected CircularBuffer<Vector> InputBuffer { get; }

        /// <summary>
        /// Example: a window of 80 is compared every 10 samples. Templates averaging fewer than 8
        /// samples make this 1, so ProcessSample compares on every sample once the buffer
        /// fills.
        /// </summary>
        protected int InputOverlap => Math.Max(1, InputBuffer.Size / 8);

        protected int TemplateCount => Templates?.Length ?? 0;

        /// <summary>
        /// Read from the first template only, because the constructor has already required all
        /// templates to share one dimension count.
        /// </summary>
        protected int TemplateDimensions => Templates?.FirstOrDefault()?.Dimensions ?? 0;

        /// <summary>
        /// When false, raw input and raw templates are compared and the template cache is never
        /// built.
        /// </summary>
        protected bool UsePreprocessing => (UseNormalization || UseCentering || UseStandardization || UseSmoothing);

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Rejects null, empty or mixed-dimension template arrays. The Use* setters called here
        /// also clear the template cache. The window length is the integer average of template
        /// lengths: templates of 50 and 61 samples give 111 / 2 = 55.
        /// </summary>
        public ContinuousDynamicTimeWarp(TimeSeries[] templates)
        {
            Templates = templates ?? throw new ArgumentNullException(nameof(templates));

            if (templates.Length == 0)
            {
                throw new ArgumentException("`templates` must contain one or more elements");
            }

            if (!HasConsistentDimensions(templates))
            {
                throw new ArgumentException("dimensions in `templates` is inconsistent");
            }

            // Initialize members
            UseNormalization = false;
            UseCentering = false;
            UseStandardization = false;
            UseSmoothing = false;
            SimilarityRejectionThreshold = double.NaN;
            DTW = new DynamicTimeWarp(new EuclideanDistanceVector());
            InputBuffer = new CircularBuffer<Vector>(GetAverageLength(templates));
            preprocessedTemplates = null;
            dtwOutput = new DtwOutputInfo[templates.Length];
            dtwSimilarity = new double[templates.Length];
        }

        #endregion

        #region Processing

        /// <summary>
        /// Returns true only when a comparison ran and dtwOutput and dtwSimilarity were refreshed.
        /// With InputOverlap 10, the sample that fills the buffer sees counter 0 and triggers a
        /// comparison, the next nine return false, and the tenth after it compares again. Throws
        /// when the sample's dimension differs from the templates'.
        /// </summary>
        public bool ProcessSample(Vector sample)
        {
            // Check to make sure we have a valid time series i/o
            if (sample.Dimensions != TemplateDimensions)
            {
                throw new ArgumentException(string.Format("dimensions of `{0}` ({1}) is inconsistent with the template dimensions ({2})", nameof(sample), sample.Dimensions, TemplateDimensions));
            }

            // Write the sample into the buffer
            InputBuffer.Write(sample);

            // Only try to make a prediction if the input buffer is full
            if (!InputBuffer.Full)
            {
                return false;
            }

            // Every InputOverlap samples process input buffer contents
            if (inputSampleCounter++ % InputOverlap != 0)
            {
                return false;
            }

            // Preprocess TimeSerties "I" (templates)
            TimeSeries tsI = null;

            // Copy input data into a new time series and preprocess if necessary
            TimeSeries tsJ = new TimeSeries(InputBuffer);
            // Input goes through the same GetPreprocessedTimeSeries chain as the templates, so
            // both sides of each DTW comparison are on the same scale.
            if (UsePreprocessing)
            {
                tsJ = GetPreprocessedTimeSeries(tsJ);
            }

            // Perform DTW between input and each template
            EnumerateTemplates((i, template) =>
            {
                tsI = template;

                // Preprocess TimeSeries "I" (templates)
                if (UsePreprocessing)
                {
                    // Templates are preprocessed lazily and cached, so only the first comparison
                    // after a flag change does this work.
                    tsI = GetPreprocessedTemplate(i);
                }

                // Results are stored by template index and overwrite those from the previous
                // window.
                var result = DTW.ComputeDtwOutput(tsI, tsJ);
                var similarity = DynamicTimeWarp.ComputeSimilarity(result);

                // Save the result info 
                {
                    dtwOutput[i] = result;
                    dtwSimilarity[i] = similarity;
                }
            });

            return true;
        }

        /// <summary>
        /// Picks the template with the highest stored similarity. The strict comparison keeps the
        /// lower index on ties, and NaN entries, as left by Reset, never win, so an all-NaN array
        /// gives no candidate. The winner is kept only if TestSimilarity accepts it; otherwise
        /// CurrentPrediction becomes null. Returns whether a prediction was set.
        /// </summary>
        public bool TryMakePrediction()
        {
            var templateIndex = -1;
            var similarity = 0.0;
            // Starts at the most negative finite double, so any non-NaN similarity beats it.
            var maxSimilarity = double.MinValue;
            EnumerateTemplates((i, template) =>
            {
                similarity = dtwSimilarity[i];

                 if (similarity > maxSimilarity)
                {
                    templateIndex = i;
                    maxSimilarity = similarity;
                }
            });

            // Is the prediction a false positive?
            if (templateIndex != -1 && TestSimilarity(maxSimilarity))
            {
                CurrentPrediction = (int?)templateIndex;
            }
            else
            {
                CurrentPrediction = null;
            }

            return CurrentPrediction.HasValue;
        }

        /// <summary>
        /// Empties the sample buffer, so a new window must fill before ProcessSample compares
        /// again. Stored results and CurrentPrediction are kept.
        /// </summary>
        public void Flush()
        {
            InputBuffer.Clear();
        }

        /// <summary>
        /// Also clears stored results: outputs become null and similarities NaN, so
        /// TryMakePrediction finds no winner until a new comparison runs. CurrentPrediction itself
        /// is not changed here.
        /// </summary>
        public void Reset()
        {
            Flush();

            EnumerateTemplates((i, template) =>
            {
                dtwOutput[i] = null;
                dtwSimilarity[i] = double.NaN;
            });
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Both values must be numbers, and the similarity must reach the threshold; for example,
        /// 0.8 passes a threshold of 0.75 and 0.7 fails it.
        /// </summary>
        protected bool TestSimilarity(double similarity)
        {
            return (!double.IsNaN(similarity) && !double.IsNaN(SimilarityRejectionThreshold) && similarity >= SimilarityRejectionThreshold);
        }

        /// <summary>
        /// Invokes the block with each index and its raw template, in index order; a null block
        /// does nothing.
        /// </summary>
        protected void EnumerateTemplates(Action<int, TimeSeries> enumeratorBlock)
        {
            for (int i = 0; i < TemplateCount; ++i)
            {
                enumeratorBlock?.Invoke(i, GetTemplate(i));
            }
        }

        /// <summary>
        /// Out-of-range indices, including the -1 used for no prediction, give null rather than
        /// throwing.
        /// </summary>
        protected TimeSeries GetTemplate(int index)
        {
            if (index < 0 || index >= TemplateCount)
            {
                return null;
            }
            return Templates[index];
        }

        /// <summary>
        /// The cache array is allocated on first use after a Use* setter cleared it. Each slot is
        /// filled the first time that template is needed and reused afterwards.
        /// </summary>
        protected TimeSeries GetPreprocessedTemplate(int index)
        {
            if (index < 0 || index >= TemplateCount)
            {
                return null;
            }

            if (preprocessedTemplates == null)
            {
                preprocessedTemplates = new TimeSeries[TemplateCount];
            }

            // preprocess the template if we haven't done so already
            var template = preprocessedTemplates[index];
            if (template == null)
            {
                template = GetPreprocessedTimeSeries(GetTemplate(index));
                preprocessedTemplates[index] = template;
            }
            return template;
        }

        protected DtwOutputInfo GetTimeSeriesInfo(int index)
        {
            if (index < 0 || index >= TemplateCount)
            {
                return null;
            }
            return dtwOutput[index];
        }

        /// <summary>
        /// Applies the enabled steps in a fixed order: normalize, standardize, demean, then smooth.
        /// Each step takes the previous step's output, so reordering them changes the result.
        /// </summary>
        protected TimeSeries GetPreprocessedTimeSeries(TimeSeries timeSeries)
        {
            if (timeSeries == null)
            {
                return null;
            }

            // preprocess input data
            if (UseNormalization)
            {
                timeSeries = Statistics.Normalize(timeSeries);
            }
            if (UseStandardization)
            {
                timeSeries = Statistics.Standardize(timeSeries);
            }
            if (UseCentering)
            {
                timeSeries = Statistics.Demean(timeSeries);
            }
            if (UseSmoothing)
            {
                timeSeries = SmoothingFilter?.TransformData(timeSeries) ?? timeSeries;
            }

            return timeSeries;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// True only when every series shares one dimension count and that count is at least 1; a
        /// null or empty array gives false.
        /// </summary>
        private bool HasConsistentDimensions(TimeSeries[] timeSeries)
        {
            int dimensions = -1;

            foreach (var ts in timeSeries ?? new TimeSeries[0])
            {
                if (dimensions == -1)
                {
                    dimensions = ts.Dimensions;
                }

                // Dimensions mismatch
                if (dimensions != ts.Dimensions)
                {
                    dimensions = -1;
                    break;
                }
            }

            return (dimensions >= 1);
        }

        /// <summary>
        /// Integer mean of series lengths, truncated; a null or empty array gives 0.
        /// </summary>
        private int GetAverageLength(TimeSeries[] timeSeries)
        {
            int sum = 0;
            int count = timeSeries?.Length ?? 0;
            if (count > 0)
            {
                foreach (var ts in timeSeries)
                {
                    sum += ts.Count;
                }
                sum /= count;
            }
            return sum;
        }
        #endregion
        #region Protected Members

        protected TimeSeries[] preprocessedTemplates;

        protected DtwOutputInfo[] dtwOutput;

        protected double[] dtwSimilarity;

        #endregion
    }

    /// <summary>
    /// Holds one DTW comparison: the two series, the cost matrix, the warp path and the distance
    /// summaries that DynamicTimeWarp.ComputeSimilarity reads.
    /// </summary>
    public class DtwOutputInfo
    {
        public TimeSeries I { get; set; }

        public TimeSeries J { get; set; }

        public double NormalizingFactor { get; set; }

        public double MinimumDistance { get; set; }

        public double AverageDistance { get; set; }

        public double TotalDistance { get; set; }

        public Matrix CostMatrix { get; set; }

        public IndexPair[] WarpPath { get; set; }

        /// <summary>
        /// Writes the summary fields to the console. With printCostMatrix, CostMatrix must be set;
        /// it is printed from row N-1 down, so row 0 is at the bottom. Each cell is right-aligned
        /// in 12 characters with three decimals and prefixed (*) when its (row, column) pair is on
        /// WarpPath.
        /// </summary>
        public void Describe(string label, bool computeSimilarity = false, bool printCostMatrix = false)
        {
            Console.WriteLine("DtwOutputInfo.Describe(`" + label + "`) = {");
            Console.WriteLine($"    NormalizingFactor = {NormalizingFactor}");
            Console.WriteLine($"    MinimumDistance   = {MinimumDistance}");
            Console.WriteLine($"    AverageDistance   = {AverageDistance}");
            Console.WriteLine($"    TotalDistance     = {TotalDistance}");
            if (computeSimilarity)
            {
                Console.WriteLine($"    Similarity        = {DynamicTimeWarp.ComputeSimilarity(this)}");
            }
            if (printCostMatrix)
            {
                const string includeFormat = @"(*)";
                int N = CostMatrix.N;
                int M = CostMatrix.M;

                // Scans the warp path linearly for each cell; a null path marks no cells.
                Func<int, int, bool> include = (i, j) =>
                {
                    foreach (var pair in WarpPath ?? new IndexPair[0])
                    {
                        if (pair.I == i && pair.J == j)
                        {
                            return true;
                        }
                    }
                    return false;
                };

                Console.WriteLine($"    CostMatrix ({N}x{M}) = {{");
                for (int n = N - 1; n >= 0; --n)
                {
                    Console.Write("        ");
                    for (int m = 0; m < M; ++m)
                    {
                        string prefix = include(n, m) ? includeFormat : "";
                        string value = $"{prefix}{CostMatrix[n, m]:0.000}";
                        Console.Write("{0,12}", value);
                    }
                    Console.WriteLine();
                }
                Console.WriteLine("    }");
            }
            Console.WriteLine("}");
        }
    }
}
