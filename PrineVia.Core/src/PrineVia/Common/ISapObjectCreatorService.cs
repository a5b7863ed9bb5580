using PrineVia.Core;

namespace PrineVia.Common;

/// <summary>
/// Provides methods to create, update and manage SAP objects and handling SAP object drafts
/// </summary>
public interface ISapObjectCreatorService
{
    /// <summary>
    /// Creates a SAP object and stores it as a draft and returns the draft id.
    /// </summary>
    /// <param name="command"></param>
    /// <returns>The SapObjectCreatorResponse object which contains the result when inserting or updating a row in the SAP system</returns>
    Task<SapObjectCreatorResponse> CreateObject(SapObjectCreatorCommand command);

    /// <summary>
    /// Updates a SAP object which is partially completed but already exists in the SAP system.
    /// </summary>
    /// <param name="sapObjectId">The id of the object in the SAP system. Should not be 0.</param>
    /// <param name="command">Common command object.</param>
    /// <returns>The SapObjectCreatorResponse object which contains the result when inserting or updating a row in the SAP system</returns>
    Task<SapObjectCreatorResponse> UpdateObject(string sapObjectId, SapObjectCreatorCommand command);

    /// <summary>
    /// Creates a SAP object and stores it as a draft and returns the draft id.
    /// </summary>
    /// <param name="command"></param>
    /// <returns>The SapObjectCreatorResponse object which contains the result when inserting or updating a row in the SAP system</returns>
    Task<SapObjectCreatorResponse> CreateObjectWithPersistence(SapObjectCreatorCommand command);

    /// <summary>
    /// Updates a SAP object draft which is partially completed but already exists in the SAP system.
    /// </summary>
    /// <param name="draftId">The id of the draft. Should not be 0.</param>
    /// <param name="command">Common command object.</param>
    /// <returns>The SapObjectCreatorResponse object which contains the result when updating an object draft</returns>
    Task<SapObjectCreatorResponse> UpdateObjectWithPersistence(string draftId, SapObjectCreatorCommand command);

    /// <summary>
    /// Tries to create the SAP business object with the SapObjectCreatorObjectDraft.Item field stored with the given key (in draftId)
    /// </summary>
    /// <param name="draftId">The id of the draft. Should not be 0.</param>
    /// <returns>The SapObjectCreatorResponse object which contains the result when inserting or updating a row in the SAP system</returns>
    Task<SapObjectCreatorResponse> CreateObjectFromDraft(string draftId);

    /// <summary>
    /// Gets the SapObjectCreatorObjectDraft by id.
    /// </summary>
    /// <param name="draftId">The id of the draft. Should not be 0. An id is used when creating or updating a draft.</param>
    /// <returns>An SapObjectCreatorObjectDraft object</returns>
    Task<object?> GetObjectDraft(string draftId);

    /// <summary>
    /// Deletes an object draft by id.
    /// </summary>
    /// <param name="draftId">The id of the draft.</param>
    /// <returns>The SapObjectCreatorResponse object</returns>
    Task<SapObjectCreatorResponse> DeleteObjectDraft(string draftId);

    /// <summary>
    /// Gets all object drafts by the given meta data.
    /// </summary>
    /// <param name="meta">Meta data object.</param>
    /// <returns>A list of object drafts which match the meta criteria.</returns>
    Task<object?> GetObjectDraftsByMetaData(SapObjectCreatorMetaData meta);
}
