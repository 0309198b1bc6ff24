// Stand-in for the maker's DALRONORCommonResources library: the string resources that the
// program looks up by enum member, kept in this file's own table.
using System.Collections.Generic;

namespace DALRONORCommonResources
{
    public static class SiCResourceManager
    {
        public enum SiEStringResource
        {
            ActivationErrorContainerCreation,
            ConnectDongleId,
            ConnectProofDongle,
            ConnectingToDongle,
            DongleFound,
            NoDongleFound,
            NoDongleInMaintenance,
            UnknownProblemDongle,
            IDS_Activation_Download,
            IDS_Activation_Error_IvalidPreconditions,
            IDS_Activation_Error_MaxLicenseCountReached,
            IDS_Activation_Error_NoContainer,
            IDS_Activation_Fail,
            IDS_Error_While_Trying_To_ActivateKey,
            IDS_Error_While_Trying_To_GetFirmCodes,
            MSG_LicenseKey_notvaild,
            MSG_License_Proof_OK,
            MSG_Max_License_Count_is_Reached,
            MSG_Strange_Error,
            MSG_Try_Proof_License
        }

        private static readonly Dictionary<SiEStringResource, string> strings = new Dictionary<SiEStringResource, string>
        {
            { SiEStringResource.ActivationErrorContainerCreation, "The software container could not be created." },
            { SiEStringResource.ConnectDongleId, "Please connect your dongle." },
            { SiEStringResource.ConnectProofDongle, "Connect the dongle that the licence is to be activated on, then test it." },
            { SiEStringResource.ConnectingToDongle, "Connecting to the dongle..." },
            { SiEStringResource.DongleFound, "Dongle found." },
            { SiEStringResource.NoDongleFound, "No dongle found." },
            { SiEStringResource.NoDongleInMaintenance, "No dongle check is possible while maintenance is running." },
            { SiEStringResource.UnknownProblemDongle, "An unknown problem occurred with the dongle." },
            { SiEStringResource.IDS_Activation_Download, "Downloading the licence..." },
            { SiEStringResource.IDS_Activation_Error_IvalidPreconditions, "The preconditions of the activation are not met." },
            { SiEStringResource.IDS_Activation_Error_MaxLicenseCountReached, "The maximum number of activations of this licence is reached." },
            { SiEStringResource.IDS_Activation_Error_NoContainer, "No container is selected for the activation." },
            { SiEStringResource.IDS_Activation_Fail, "The activation failed." },
            { SiEStringResource.IDS_Error_While_Trying_To_ActivateKey, "Error while trying to activate the key." },
            { SiEStringResource.IDS_Error_While_Trying_To_GetFirmCodes, "Error while trying to get the firm codes." },
            { SiEStringResource.MSG_LicenseKey_notvaild, "The licence key is not valid." },
            { SiEStringResource.MSG_License_Proof_OK, "The licence key is valid." },
            { SiEStringResource.MSG_Max_License_Count_is_Reached, "The maximum number of activations of this licence key is reached." },
            { SiEStringResource.MSG_Strange_Error, "An unexpected error occurred. Please try again." },
            { SiEStringResource.MSG_Try_Proof_License, "Checking the licence key..." }
        };

        public static string GetResourceString(SiEStringResource resource)
        {
            return strings[resource];
        }
    }
}
