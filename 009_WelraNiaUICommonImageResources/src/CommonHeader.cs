/*
 * Exposes embedded bitmaps as static read-only properties, split across five classes that each
 * wrap one named resource table in this assembly. Every getter follows the same path: it reads its
 * class's ResourceManager, which is created on first use, asks it for an object by a fixed key and
 * the class's chosen culture, and casts the result to Bitmap. Each class keeps its own manager and
 * culture in private static fields, so the classes never share state. No call order is required,
 * because the first property read of any class creates that class's manager.
 */
namespace WelraNia.UI.Common.ImageResources
{
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Groups the imprinting and annotation bitmaps, most of them in 16x16 and 32x32 pairs.
    /// DebuggerNonUserCode marks every member as non-user code, so with Just My Code enabled the
    /// debugger steps over these getters and does not stop inside them.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public class ImprintingAndAnnotation
    {
        /// <summary>
        /// Starts as null. While it is null, ResourceManager resolves each lookup against the
        /// current thread's CurrentUICulture at the moment of the call, so a change to the UI
        /// culture takes effect without touching this field.
        /// </summary>
        private static CultureInfo resourceCulture;
        /// <summary>
        /// Cached manager shared by every getter in this class; it stays null until the
        /// ResourceManager property is first read.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Every member is static, so no instance is needed; being internal, the constructor cannot
        /// be called from other assemblies.
        /// </summary>
        internal ImprintingAndAnnotation()
        {
        }

        /// <summary>
        /// EditorBrowsable Advanced hides this property from completion lists in editors that
        /// filter advanced members; code can still call it directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                // Compares references only, so the manager is built once on the first read and
                // reused by every later getter of this class.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the name of the embedded .resources table without
                    // its extension. A mismatch does not fail here; it raises
                    // MissingManifestResourceException at the first GetObject call. Passing this
                    // class's assembly makes the lookup search that assembly and its satellite
                    // assemblies for specific cultures.
                    resourceMan = new ResourceManager("WelraNia.UI.Common.ImageResources.ImprintingAndAnnotation", typeof(ImprintingAndAnnotation).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The value set here applies to every later getter in this class only. For example, after
        /// Culture is set to fr-FR, annotate_16x16 first searches the fr-FR and fr satellites and
        /// then falls back to the neutral table. Setting it back to null returns lookups to the
        /// thread's UI culture.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static Bitmap annotate_16x16
        {
            get
            {
                // The key must match a resource name exactly, because lookups are case-sensitive
                // unless IgnoreCase is set on the manager. If no table along the culture fallback
                // chain holds the key, GetObject returns null and the cast passes that null on
                // without throwing. If the stored object is not a Bitmap, the cast throws
                // InvalidCastException.
                return (Bitmap) ResourceManager.GetObject("annotate_16x16", resourceCulture);
            }
        }

        /// <summary>
        /// Larger counterpart of annotate_16x16. Paired entries differ only in their size suffix,
        /// and nothing here scales images, so a caller selects the size by choosing the property.
        /// </summary>
        public static Bitmap annotate_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotate_32x32", resourceCulture);
            }
        }

        /// <summary>
        /// The three font size entries (10, 12 and 8) exist only at 16x16; none of them has a 32x32
        /// property.
        /// </summary>
        public static Bitmap annotate_font_size_10_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotate_font_size_10_16x16", resourceCulture);
            }
        }

        public static Bitmap annotate_font_size_12_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotate_font_size_12_16x16", resourceCulture);
            }
        }

        public static Bitmap annotate_font_size_8_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotate_font_size_8_16x16", resourceCulture);
            }
        }

        /// <summary>
        /// The eight annotate direction entries, four horizontal and four vertical, each read a
        /// separate key and exist only at 16x16.
        /// </summary>
        public static Bitmap annotate_horizontal_down_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotate_horizontal_down_16x16", resourceCulture);
            }
        }

        public static Bitmap annotate_horizontal_left_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotate_horizontal_left_16x16", resourceCulture);
            }
        }

        public static Bitmap annotate_horizontal_right_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotate_horizontal_right_16x16", resourceCulture);
            }
        }

        public static Bitmap annotate_horizontal_up_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotate_horizontal_up_16x16", resourceCulture);
            }
        }

        public static Bitmap annotate_vertical_down_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotate_vertical_down_16x16", resourceCulture);
            }
        }

        public static Bitmap annotate_vertical_left_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotate_vertical_left_16x16", resourceCulture);
            }
        }

        public static Bitmap annotate_vertical_right_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotate_vertical_right_16x16", resourceCulture);
            }
        }

        public static Bitmap annotate_vertical_up_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotate_vertical_up_16x16", resourceCulture);
            }
        }

        /// <summary>
        /// The transparent and white background entries form a two-way pair at 16x16 only; a caller
        /// can switch between them to show which background is selected.
        /// </summary>
        public static Bitmap annotation_background_transparent_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotation_background_transparent_16x16", resourceCulture);
            }
        }

        public static Bitmap annotation_background_white_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("annotation_background_white_16x16", resourceCulture);
            }
        }

        /// <summary>
        /// The counter and counter_length entries each come in both sizes, one key per size.
        /// </summary>
        public static Bitmap counter_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("counter_16x16", resourceCulture);
            }
        }

        public static Bitmap counter_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("counter_32x32", resourceCulture);
            }
        }

        public static Bitmap counter_length_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("counter_length_16x16", resourceCulture);
            }
        }

        public static Bitmap counter_length_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("counter_length_32x32", resourceCulture);
            }
        }

        /// <summary>
        /// The imprinter entries come in 16x16 and 32x32 pairs: a plain one, a bold one, and one
        /// for each of the four directions. Each property reads its own key, so renaming a property
        /// is harmless, but changing its string breaks the lookup.
        /// </summary>
        public static Bitmap imprinter_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("imprinter_16x16", resourceCulture);
            }
        }

        public static Bitmap imprinter_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("imprinter_32x32", resourceCulture);
            }
        }

        public static Bitmap imprinter_bold_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("imprinter_bold_16x16", resourceCulture);
            }
        }

        public static Bitmap imprinter_bold_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("imprinter_bold_32x32", resourceCulture);
            }
        }

        public static Bitmap imprinter_down_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("imprinter_down_16x16", resourceCulture);
            }
        }

        public static Bitmap imprinter_down_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("imprinter_down_32x32", resourceCulture);
            }
        }

        public static Bitmap imprinter_left_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("imprinter_left_16x16", resourceCulture);
            }
        }

        public static Bitmap imprinter_left_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("imprinter_left_32x32", resourceCulture);
            }
        }

        public static Bitmap imprinter_right_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("imprinter_right_16x16", resourceCulture);
            }
        }

        public static Bitmap imprinter_right_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("imprinter_right_32x32", resourceCulture);
            }
        }

        public static Bitmap imprinter_up_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("imprinter_up_16x16", resourceCulture);
            }
        }

        public static Bitmap imprinter_up_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("imprinter_up_32x32", resourceCulture);
            }
        }

        /// <summary>
        /// The increment_across_batches entries come as off and on pairs in both sizes; a caller
        /// can swap between the off and on keys to show the current state.
        /// </summary>
        public static Bitmap increment_across_batches_off_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("increment_across_batches_off_16x16", resourceCulture);
            }
        }

        public static Bitmap increment_across_batches_off_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("increment_across_batches_off_32x32", resourceCulture);
            }
        }

        public static Bitmap increment_across_batches_on_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("increment_across_batches_on_16x16", resourceCulture);
            }
        }

        public static Bitmap increment_across_batches_on_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("increment_across_batches_on_32x32", resourceCulture);
            }
        }

        /// <summary>
        /// The large, medium, normal and small entries each have both sizes; small_32x32 is a
        /// separate resource from small_16x16, not a scaled copy.
        /// </summary>
        public static Bitmap large_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("large_16x16", resourceCulture);
            }
        }

        public static Bitmap large_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("large_32x32", resourceCulture);
            }
        }

        /// <summary>
        /// Exists only at 16x16; no 32x32 property reads a left_offset key.
        /// </summary>
        public static Bitmap left_offset_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("left_offset_16x16", resourceCulture);
            }
        }

        public static Bitmap medium_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("medium_16x16", resourceCulture);
            }
        }

        public static Bitmap medium_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("medium_32x32", resourceCulture);
            }
        }

        public static Bitmap normal_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("normal_16x16", resourceCulture);
            }
        }

        public static Bitmap normal_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("normal_32x32", resourceCulture);
            }
        }

        public static Bitmap small_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("small_16x16", resourceCulture);
            }
        }

        public static Bitmap small_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("small_32x32", resourceCulture);
            }
        }

        public static Bitmap start_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("start_16x16", resourceCulture);
            }
        }

        public static Bitmap start_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("start_32x32", resourceCulture);
            }
        }

        public static Bitmap step_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("step_16x16", resourceCulture);
            }
        }

        public static Bitmap step_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("step_32x32", resourceCulture);
            }
        }

        /// <summary>
        /// Like left_offset_16x16, this entry has no 32x32 counterpart in this class.
        /// </summary>
        public static Bitmap top_offset_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("top_offset_16x16", resourceCulture);
            }
        }
    }

    /// <summary>
    /// Holds the indexing bitmaps. Its culture and manager fields are separate from those of
    /// ImprintingAndAnnotation, so setting ImprintingAndAnnotation.Culture leaves these lookups on
    /// their own culture.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public class Indexing
    {
        /// <summary>
        /// A null value defers to the thread's CurrentUICulture on each getter call, just as in the
        /// class above.
        /// </summary>
        private static CultureInfo resourceCulture;
        /// <summary>
        /// Filled on the first read of ResourceManager and then reused by every getter in this
        /// class.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Internal and empty; all access goes through the static members.
        /// </summary>
        internal Indexing()
        {
        }

        /// <summary>
        /// Hidden from editors that filter advanced members, but public and callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                // Reference check so that the manager is built only once.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // Looks up the Indexing table in this class's assembly and its satellites; a
                    // wrong base name shows up as MissingManifestResourceException on the first
                    // image read.
                    resourceMan = new ResourceManager("WelraNia.UI.Common.ImageResources.Indexing", typeof(Indexing).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Affects only the getters of this class; null restores the thread's UI culture.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// The index, index_delete, index_new and indexing entries come in 16x16 and 32x32 pairs
        /// read by separate keys.
        /// </summary>
        public static Bitmap index_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("index_16x16", resourceCulture);
            }
        }

        public static Bitmap index_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("index_32x32", resourceCulture);
            }
        }

        public static Bitmap index_delete_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("index_delete_16x16", resourceCulture);
            }
        }

        public static Bitmap index_delete_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("index_delete_32x32", resourceCulture);
            }
        }

        public static Bitmap index_new_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("index_new_16x16", resourceCulture);
            }
        }

        public static Bitmap index_new_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("index_new_32x32", resourceCulture);
            }
        }

        public static Bitmap indexing_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("indexing_16x16", resourceCulture);
            }
        }

        public static Bitmap indexing_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("indexing_32x32", resourceCulture);
            }
        }

        /// <summary>
        /// The barcodes entry has both sizes, unlike the patchcodes entry that follows.
        /// </summary>
        public static Bitmap multiple_selected_barcodes_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("multiple_selected_barcodes_16x16", resourceCulture);
            }
        }

        public static Bitmap multiple_selected_barcodes_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("multiple_selected_barcodes_32x32", resourceCulture);
            }
        }

        /// <summary>
        /// Exists only at 32x32; there is no 16x16 property for this key, so a small toolbar has no
        /// matching entry in this class.
        /// </summary>
        public static Bitmap multiple_selected_patchcodes_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("multiple_selected_patchcodes_32x32", resourceCulture);
            }
        }

        /// <summary>
        /// Both sizes read separate keys; a missing key yields null rather than an exception.
        /// </summary>
        public static Bitmap sticky_value_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("sticky_value_16x16", resourceCulture);
            }
        }

        public static Bitmap sticky_value_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("sticky_value_32x32", resourceCulture);
            }
        }
    }

    /// <summary>
    /// Holds the navigation bitmaps, with its own culture and manager fields independent of the
    /// other classes.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public class Navigation
    {
        /// <summary>
        /// Null until set; while null, lookups use the thread's CurrentUICulture.
        /// </summary>
        private static CultureInfo resourceCulture;
        /// <summary>
        /// Created lazily by the ResourceManager getter and shared by every Navigation property.
        /// </summary>
        private static ResourceManager resourceMan;

        internal Navigation()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded Navigation table; otherwise the first
                    // property read throws MissingManifestResourceException.
                    resourceMan = new ResourceManager("WelraNia.UI.Common.ImageResources.Navigation", typeof(Navigation).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Setting it changes the culture for all later Navigation lookups and for no other class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// The arrow_left, arrow_left1, arrow_right and arrow_right1 keys carry no size suffix, so
        /// their names give no size. Each pair reads two distinct keys.
        /// </summary>
        public static Bitmap arrow_left
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("arrow_left", resourceCulture);
            }
        }

        public static Bitmap arrow_left1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("arrow_left1", resourceCulture);
            }
        }

        public static Bitmap arrow_right
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("arrow_right", resourceCulture);
            }
        }

        public static Bitmap arrow_right1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("arrow_right1", resourceCulture);
            }
        }

        /// <summary>
        /// The first, last, next and previous entries exist only at 16x16; this class has no 32x32
        /// entries.
        /// </summary>
        public static Bitmap first_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("first_16x16", resourceCulture);
            }
        }

        public static Bitmap last_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("last_16x16", resourceCulture);
            }
        }

        public static Bitmap next_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("next_16x16", resourceCulture);
            }
        }

        /// <summary>
        /// Reads its own key, separate from next_16x16.
        /// </summary>
        public static Bitmap next_incomplete_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("next_incomplete_16x16", resourceCulture);
            }
        }

        public static Bitmap previous_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("previous_16x16", resourceCulture);
            }
        }
    }

    /// <summary>
    /// Holds the OCR bitmaps in 16x16 and 32x32 pairs, with private culture and manager fields of
    /// its own.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public class OCR
    {
        /// <summary>
        /// A null culture makes every lookup follow the calling thread's CurrentUICulture.
        /// </summary>
        private static CultureInfo resourceCulture;
        /// <summary>
        /// Stays null until the first read of ResourceManager and is then reused.
        /// </summary>
        private static ResourceManager resourceMan;

        internal OCR()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The lookup goes to the OCR table in this class's assembly; a base name that
                    // matches no embedded table fails only when GetObject first runs.
                    resourceMan = new ResourceManager("WelraNia.UI.Common.ImageResources.OCR", typeof(OCR).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Applies to every later OCR getter and to no other class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// keep_as_image has both sizes; each property reads its own key.
        /// </summary>
        public static Bitmap keep_as_image_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("keep_as_image_16x16", resourceCulture);
            }
        }

        public static Bitmap keep_as_image_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("keep_as_image_32x32", resourceCulture);
            }
        }

        public static Bitmap recognize_text_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("recognize_text_16x16", resourceCulture);
            }
        }

        public static Bitmap recognize_text_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("recognize_text_32x32", resourceCulture);
            }
        }

        /// <summary>
        /// rubber_band_ocr has both sizes, read by separate keys.
        /// </summary>
        public static Bitmap rubber_band_ocr_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("rubber_band_ocr_16x16", resourceCulture);
            }
        }

        public static Bitmap rubber_band_ocr_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("rubber_band_ocr_32x32", resourceCulture);
            }
        }

        /// <summary>
        /// text_image has both sizes; as with every getter here, a key missing from all fallback
        /// tables yields null.
        /// </summary>
        public static Bitmap text_image_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("text_image_16x16", resourceCulture);
            }
        }

        public static Bitmap text_image_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("text_image_32x32", resourceCulture);
            }
        }
    }

    /// <summary>
    /// Holds the bitmaps for other applications, each behind its own key, with culture and manager
    /// fields of its own.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public class Office
    {
        /// <summary>
        /// Null by default; the thread's CurrentUICulture then decides which table is searched
        /// first.
        /// </summary>
        private static CultureInfo resourceCulture;
        /// <summary>
        /// Built on first use and shared by every Office getter.
        /// </summary>
        private static ResourceManager resourceMan;

        internal Office()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded Office table; a mismatch throws
                    // MissingManifestResourceException at the first image read.
                    resourceMan = new ResourceManager("WelraNia.UI.Common.ImageResources.Office", typeof(Office).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Affects only Office lookups; setting null returns them to the thread's UI culture.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// The ms_excel, ms_outlook, ms_powerpoint and ms_word entries exist only at 16x16;
        /// sharepoint is the only entry in this class with both sizes.
        /// </summary>
        public static Bitmap ms_excel_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ms_excel_16x16", resourceCulture);
            }
        }

        public static Bitmap ms_outlook_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ms_outlook_16x16", resourceCulture);
            }
        }

        public static Bitmap ms_powerpoint_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ms_powerpoint_16x16", resourceCulture);
            }
        }

        public static Bitmap ms_word_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ms_word_16x16", resourceCulture);
            }
        }

        public static Bitmap sharepoint_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("sharepoint_16x16", resourceCulture);
            }
        }

        public static Bitmap sharepoint_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("sharepoint_32x32", resourceCulture);
            }
        }

        /// <summary>
        /// Exists only at 16x16; the cast passes on null if the key is absent and throws if the
        /// stored object is not a Bitmap.
        /// </summary>
        public static Bitmap windows_explorer_16x16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("windows_explorer_16x16", resourceCulture);
            }
        }
    }
}
