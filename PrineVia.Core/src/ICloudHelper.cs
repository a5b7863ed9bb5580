/*
 * Gateway contract for reading one or many relations, each in a plain and a V2 form. It also
 * uploads an e-bill envelope with an API key and uploads or downloads files for folder
 * synchronisation.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using PrineVia.Global;
using PrineVia.Global.ZalrariaEBill;

namespace PrineVia.Core
{
    public interface ICloudHelper
    {
        Task<RelationDto> Relation(GatewayRelationQuery query);
        Task<RelationDto> RelationV2(GatewayRelationQuery query);
        Task<List<RelationDto>> Relations(GatewayRelationsQuery query);
        Task<List<RelationDto>> RelationsV2(GatewayRelationsQuery query);
        /// <summary>
        /// Returns an unnamed tuple of a bool, a string and a MonitoringDto, so callers must read
        /// the elements by position.
        /// </summary>
        Task<(bool, string, MonitoringDto)> UploadZalrariaEBillFile(Envelope envelop, string apiKey);
        /// <summary>
        /// The two UploadFile overloads differ only in how the target location is given: a root
        /// folder length or an explicit relative path.
        /// </summary>
        Task<bool> UploadFile(FileInfo file, int rootFolderLength, ZalraRiaSyncronizeUploadFolderCommand command);
        Task<bool> UploadFile(FileInfo file, string relativePath, ZalraRiaSyncronizeUploadFolderCommand command);
        Task<bool> DownloadFile(ZalraRiaSyncronizeDownloadFolderCommand command);
    }
}
