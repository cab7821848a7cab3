namespace Safe.FMEObjects
{

    /// <summary>
    /// Writes features and schemas to one dataset; callers open it first, then close or abort it.
    /// </summary>
    public interface IFMEOWriter : System.IDisposable
    {

        #region Methods

        // Open the Writer

        void Open( string datasetName, System.Collections.Specialized.StringCollection parameters);

        // Closes this writer, without saving the current state

        void Abort();

        // Closes this writer, saving the current state, if appropriate

        void Close();

        // Write a feature

        void Write( IFMEOFeature feature);

        // add a null shell of the feature type described

        void AddSchema( IFMEOFeature schemaFeature );

        // SQL-ish transaction capabilities

        void StartTransaction();

        /// <summary>
        /// Commit and rollback end a transaction begun with StartTransaction.
        /// </summary>
        void CommitTransaction();

        /// <summary>
        /// Drops what was written since StartTransaction.
        /// </summary>
        void RollbackTransaction();

        // Get the schema definition stored for the dataset being written

        // or at least as much is posssible by the writer

        void GetSchemaFeatures( IFMEOFeatureVector schemaFeatures );

        #endregion Methods
    }
}
