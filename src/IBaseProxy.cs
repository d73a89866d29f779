using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace com.galnotia.sw.client.proxy.dotnet
{
    /// <summary>
    /// Shared contract for asynchronous record access. Every member takes the session ID as its
    /// first argument, so callers log in through Session before using any implementation. The new()
    /// constraint lets implementations create TEntity instances, for example when reading results.
    /// TEntity must derive from BaseClass, so implementations can rely on its members for every
    /// entity type.
    /// </summary>
    public interface IBaseProxy<TEntity> where TEntity : com.galnotia.sw.model.BaseClass, new()
    {
        /// <summary>
        /// Asynchronously retrieves an entity by its unique identifier.
        /// </summary>
        /// <param name="SessionId">The session identifier.</param>
        /// <param name="Id">The unique identifier of the entity.</param>
        /// <returns>A task representing the asynchronous operation, with the result being the entity.</returns>
        Task<TEntity> GetByIdAsync(Guid SessionId, Guid Id);

        /// <summary>
        /// Asynchronously retrieves an entity based on a specified expression.
        /// </summary>
        /// <param name="SessionId">The session identifier.</param>
        /// <param name="Expression">The expression defining the criteria for retrieving the entity.</param>
        /// <returns>A task representing the asynchronous operation, with the result being the entity.</returns>
        Task<TEntity> GetOneAsync(Guid SessionId, string Expression);

        /// <summary>
        /// Asynchronously retrieves all entities.
        /// </summary>
        /// <param name="SessionId">The session identifier.</param>
        /// <returns>A task representing the asynchronous operation, with the result being a collection of entities.</returns>
        Task<IEnumerable<TEntity>> GetAllAsync(Guid SessionId);

        /// <summary>
        /// Asynchronously retrieves entities based on a specified expression, with optional paging parameters.
        /// </summary>
        /// <param name="SessionId">The session identifier.</param>
        /// <param name="Expression">The expression defining the criteria for retrieving the entities.</param>
        /// <param name="Page">The page number for paging (default is 0).</param>
        /// <param name="PageSize">The number of entities per page for paging (default is 0).</param>
        /// <returns>A task representing the asynchronous operation, with the result being a collection of entities.</returns>
        Task<IEnumerable<TEntity>> GetAsync(Guid SessionId, string Expression, Int32 Page = 0, Int32 PageSize = 0);

        /// <summary>
        /// Asynchronously executes a query using the specified expression and returns a result of the specified type.
        /// </summary>
        /// <typeparam name="T">The type of the result.</typeparam>
        /// <param name="SessionId">The session identifier.</param>
        /// <param name="Expression">The expression defining the criteria for the query.</param>
        /// <returns>A task representing the asynchronous operation, with the result being the query result of type T.</returns>
        Task<T> GetQueryAsync<T>(Guid SessionId, string Expression);

        /// <summary>
        /// Asynchronously adds a new entity.
        /// </summary>
        /// <param name="SessionId">The session identifier.</param>
        /// <param name="Entity">The entity to be added.</param>
        /// <returns>A task representing the asynchronous operation, with the result being a boolean indicating success.</returns>
        Task<bool> AddAsync(Guid SessionId, TEntity Entity);

        /// <summary>
        /// Asynchronously adds a range of entities.
        /// </summary>
        /// <param name="SessionId">The session identifier.</param>
        /// <param name="Entitys">The collection of entities to be added.</param>
        /// <returns>A task representing the asynchronous operation, with the result being a boolean indicating success.</returns>
        Task<bool> AddRangeAsync(Guid SessionId, IEnumerable<TEntity> Entitys);

        /// <summary>
        /// Asynchronously removes entities based on a specified expression.
        /// </summary>
        /// <param name="SessionId">The session identifier.</param>
        /// <param name="Expression">The expression defining the criteria for removing entities.</param>
        /// <returns>A task representing the asynchronous operation, with the result being a boolean indicating success.</returns>
        Task<bool> RemoveAsync(Guid SessionId, string Expression);

        /// <summary>
        /// Asynchronously removes an entity by its unique identifier.
        /// </summary>
        /// <param name="SessionId">The session identifier.</param>
        /// <param name="Id">The unique identifier of the entity to be removed.</param>
        /// <returns>A task representing the asynchronous operation, with the result being a boolean indicating success.</returns>
        Task<bool> RemoveByIdAsync(Guid SessionId, Guid Id);

        /// <summary>
        /// Asynchronously removes a range of entities.
        /// </summary>
        /// <param name="SessionId">The session identifier.</param>
        /// <param name="Entitys">The collection of entities to be removed.</param>
        /// <returns>A task representing the asynchronous operation, with the result being a boolean indicating success.</returns>
        Task<bool> RemoveRangeAsync(Guid SessionId, IEnumerable<TEntity> Entitys);

        /// <summary>
        /// Asynchronously updates an existing entity.
        /// </summary>
        /// <param name="SessionId">The session identifier.</param>
        /// <param name="Entity">The entity to be updated.</param>
        /// <returns>A task representing the asynchronous operation, with the result being a boolean indicating success.</returns>
        Task<bool> UpdateAsync(Guid SessionId, TEntity Entity);

        /// <summary>
        /// Asynchronously updates a range of entities.
        /// </summary>
        /// <param name="SessionId">The session identifier.</param>
        /// <param name="Entitys">The collection of entities to be updated.</param>
        /// <returns>A task representing the asynchronous operation, with the result being a boolean indicating success.</returns>
        Task<bool> UpdateRangeAsync(Guid SessionId, IEnumerable<TEntity> Entitys);
    }
}
