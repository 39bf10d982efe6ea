namespace NetworlReportengine
{
    public class Msn_report
    {
        public string Get_All_MSN()
        {
            string script = 
            @"#!/usr/bin/perl
use strict;
use LWP::UserAgent;
use HTTP::Cookies;
my $commandline ='';
while (@ARGV) {
  $commandline = ""$commandline""."" "".shift(@ARGV);
}
my @commargs;
@commargs = split /\##/, $commandline;
my $site = $commargs[0];
$site =~ s/ //g;
my $user  = $commargs[1];
$user =~ s/ //g;
my $pass = $commargs[2];
$pass =~ s/ //g;
my $unid = $commargs[3];
my $u_name = $commargs[4];
$u_name =~ s/^\s+//g;
$u_name =~ s/\s+$//g;
my $date_t;
my $date_y;
################### To get time ############
my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";
#print $theTime;
my $currTime=$dayOfMonth.'/'.$month.'/'.$year;
my ($dayOfMonth,$month,$year)=split('/',$currTime);
$date_t=$year.'-'.$month.'-'.$dayOfMonth;
$currTime=dateNegate($currTime,1);
my ($dayOfMonth,$month,$year)=split('/',$currTime);
$date_y=$year.'-'.$month.'-'.$dayOfMonth;
###################
my $dir = '';
my $html=$dir."""";
my $headerFname=$html.$unid.""msn_report_today_c_lw.txt"";
my $resultFname=$html.$unid.""msn_report_today_lw.html"";
my $cookFile=$html.$unid.""cook_msn_report_today_lw.txt"";
my $err_log = $html.$unid.""msn_repTodayErrorLog_'lw.txt"";
############################################
my $agent = LWP::UserAgent->new;
$agent->agent(""Mozilla/4.0 (compatible; MSIE 5.01; Windows NT 5.0) "");
$agent->timeout(60);
$agent->cookie_jar(HTTP::Cookies->new(file => ""$cookFile"",autosave => 1));
#########################################################################
my $url=$site;
my $content ="""";
my $errMessageString;
my $flag=0;
my $flag1=0;
my %finalHash;
my $logOutBufferFile;
my $totalAmount;
my ($htmlPage,$htmlPageBuffer);
my $currFlag=0;
my %currency=(""1"" => ""USD"",
              ""2"" => ""EUR"",
              ""3"" => ""GBP"");
my $outStr="""";
############## Requesting for webpage's ##############
login($url,\$site,$user,$pass);
clickCampaigns(\$url,$site,$resultFname);
$site=$url;
$htmlPageBuffer=readFile($resultFname);
$logOutBufferFile=$htmlPageBuffer;
SetToday($url,$site,$resultFname);
$date_t=$date_y;
SetYesterday($url,$site,$htmlPageBuffer);
#####################
sub getValue
{
    my ($htmlPage)=@_;
    while($htmlPage=~/CampaignName/is)
    {
        $htmlPage=$';
        my $htmlBuffer=$htmlPage;
        my($compName,$Adgroup,$budget,$status,$cost);
        #ctype=""none"" w=""true"" h=""false"" clearProps=""false"" clearEvents=""false"" ><![CDATA[sample-store.example]]
        if($htmlBuffer=~/CDATA\W+(.*?)\]/is)
        {
            my $count=0;
            $compName=$1;
            $htmlBuffer=$';
            $htmlBuffer=~/ImpressionCnt/is;
            $htmlBuffer=$`;
            while($htmlBuffer=~/CDATA/is)
            {
                $count++;
                $htmlBuffer=$';
                if($count==3) 
                {
                    if($htmlBuffer=~/\W+(.*?)\]/is)
                    {
                        $status=$1;
                        $htmlBuffer=$';
                    }
                }
                if($count==4) 
                {
                    if($htmlBuffer=~/\W+(.*?)\]/is)
                    {
                        $cost=$1;
                        $htmlBuffer=$';	
                    }
                }
                $status=~s/^\s+//is;
                $status=~s/\s+$//is;
            }
        }	
        if($status eq ""Active"" and $cost ne ""0.00"" )
        {
            $compName=~s/^\s+//is;
            $compName=~s/\s+$//is;
            $cost=~s/^\s+//is;
            $cost=~s/\s+$//is;
            if($cost=~s/\$//g)
            {
                $currFlag=1;
            }			
            $outStr.=$compName.'::'.$cost.'##';
        }
    }
    if($outStr ne """")
    {
    $outStr=~s/\#\#$//isg;
    $outStr.='#____#'.$date_t;
    $outStr.='#______#'.'USD&&&&&';
    }
}
ENDPROCESS:
if($outStr ne """")
{
    print $outStr.""
"";
}
else
{
    print ""Failed
"";	
}
logout($logOutBufferFile);
unlink($headerFname);
unlink($resultFname);
unlink($cookFile);
exit;
sub login
{
    my ($url,$site,$user,$pass)=@_;
    ############ Requesting for home page
    $url=$$site;
    my $response = $agent->get($url);
    if ($response->is_success)
    {
           $htmlPage=$response->content;
           writeToFile($resultFname,$htmlPage,1);
    }
    else
    {
           goto ENDPROCESS;
    }
    ########### Going to login
    my $htmlPage=readFile($resultFname);
    if($htmlPage=~/<form.*?action\W+(.*?)[""']/is)
    {
        my $url=$1;
        $htmlPage=$';
        $htmlPage=~/<\/form>/is;
        $htmlPage=$`;
        my %formData;
        my %formData1;
        ParseAvailOptions(\%formData,$htmlPage);
        $url='https://adcenter.microsoft.com/Default.aspx?mkt=en-us';
        $$site=$url;
        $formData{'__VIEWSTATE'}='';
        $formData{'hdnIsCookiesEnabled'}='true';
        $formData{'txtUsername'}=$user;
        $formData{'txtPassword'}=$pass;
        $formData{'btnLogin'}='Sign in';
        $formData{'hdnCookieError'}='Enable your Internet browser to accept cookies and make sure that javascript is enabled. If you aren’t sure how to do this, refer to your browser’s Help.';
        $formData{'JPGUID'}=$formData{'JPGUID'};
        $formData{'__EVENTTARGET'}='btnLogin';
        $formData{'__EVENTARGUMENT'}='LogIn';
        $formData{'__ISASYNC'}='true';
        my $response = $agent->post($url,\%formData);
        if ($response->is_success)
        {
            $htmlPage=$response->content;
            writeToFile($resultFname,$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime :: Could not get correct response while login.
"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }
        $url='https://adcenter.microsoft.com/Home.aspx';
        $content="""";
        my $response = $agent->get($url);
        if ($response->is_success)
        {
            $htmlPage=$response->content;
            writeToFile($resultFname,$htmlPage,1);
        }
        else
        {
             goto ENDPROCESS;
        }
        return 1;
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime :: Form not found on home page to login.
"";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
    ############ END
}
sub clickCampaigns
{
    my ($url,$site,$resultFname)=@_;
    my $htmlPage=readFile($resultFname);
    $htmlPage=~s/<!--.*?-->//ig;
    $htmlPage=~s/\&nbsp\;/ /ig;
    #>Campaigns<
    if($htmlPage=~/Campaigns\s*</is)
    {
        $htmlPage=$`;
        $htmlPage=~/.*onclick.*?[\/](.*?)[""']/is;
        $$url=$1;
        $site=~/(.*?\/\/.*?\/)/is;
        $$url=$1.$$url;
        my $response = $agent->get($$url);
        if ($response->is_success)
        {
            $htmlPage=$response->content;
            writeToFile($resultFname,$htmlPage,1);
        }
        else
        {
             print ""$u_name :: $theTime :: Could not get correct response while clickCampaigns.
"";
             goto ENDPROCESS;
        }
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime :: Link Campaigns not found.
"";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub SetToday
{
    my ($url,$site,$resultFname)=@_;
    my $htmlPage=readFile($resultFname);
    $htmlPage=~s/<!--.*?-->//ig;
    $htmlPage=~s/\&nbsp\;/ /ig;
    if($htmlPage=~/<form\s+name\W+aspnetForm[""']/is)
    {
        $htmlPage=$';
        $htmlPage=~/<\/form/is;
        $htmlPage=$`;
        $url=""https://adcenter.microsoft.com/campaign/CampaignSummary.aspx"";
        my %formData;
        my %formData1;
        ParseAvailOptions(\%formData1,$htmlPage);
        $formData{'__EVENTARGUMENT'}='';
        $formData{'__EVENTTARGET'}='ctl00$main$cgAccountInfo';
        $formData{'__ISASYNC'}='true';
        $formData{'__VIEWSTATE'}='';
        $formData{'ctl00$JPGUID'}=$formData1{'JPGUID'};##
        $formData{'ctl00$__XSRF'}=$formData1{'ctl00$__XSRF'};##
        $formData{'__ctl00_header_mnuBreadCrumb_MenuState__'}='mnuAccount|';
        $formData{'__ctl00_header_mnuMainMenu_MenuState__'}='mnuCampaign|';
        $formData{'__ctl00_header_mnuTopMenu_MenuState__'}='';
        ##//For Today
        $formData{'__ctl00_main_cgAccountInfo_ClientState__'}='<gridState txNumber=""2""><binding configName=""CampaignSummary"" currentPage=""1"" numberOfPages=""1"" pageSize=""51""/><sorting><sort name="""" direction=""asc""/></sorting><filtering isFilterReset=""true""><filter name=""""><![CDATA[]]></filter></filtering><action name=""COMMAND""/><data><selectedRows param=""ShowPerfomanceData"" paramcustom=""3""><rs/></selectedRows></data><updateData/><selectionData/></gridState>';
        ## For yesterday
        #$formData{'__ctl00_main_cgAccountInfo_ClientState__'}='<gridState txNumber=""2""><binding configName=""CampaignSummary"" currentPage=""1"" numberOfPages=""1"" pageSize=""51""/><sorting><sort name="""" direction=""asc""/></sorting><filtering isFilterReset=""true""><filter name=""""><![CDATA[]]></filter></filtering><action name=""COMMAND""/><data><selectedRows param=""ShowPerfomanceData"" paramcustom=""1""><rs/></selectedRows></data><updateData/><selectionData/></gridState>';
        $formData{'ctl00$header$dummydropdwn'}='';
        $formData{'ctl00$header$schAra$TextBoxSearchText'}='Search adCenter accounts';
        $formData{'ctl00$header$schAra$searchSB'}='emptyText%3DEnter%20a%20word%20or%20phrase%20more%20than%20one%20character%20that%20you%27re%20searching%20for.%7CdefaultText%3DSearch%20adCenter%20accounts%7C';
        $formData{'ctl00$main$AccountsDropDown'}=$formData1{'AccountsDropDown'};##
        $formData{'ctl00$main$_bulkDataTool$_btnCancel'}='Close';
        $formData{'ctl00$main$_bulkDataTool$_btnOk'}='Apply';
        $formData{'ctl00$main$_bulkDataTool$_btnReset'}='Reset';
        $formData{'ctl00$main$_bulkDataTool$_ddlColumn0'}='NegativeKeywords';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtActiveControls'}='0=_templateControlValueNegativeKeywords0|';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtAttributes'}='';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtAttributes'}='';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtColumnNames'}='4=DecreaseCampaignBudget|0=NegativeKeywords|1=ContentDistribution|2=SetCampaignBudget|3=IncreaseCampaignBudget|';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtColumnTypes'}='SetCampaignBudget=Template|DecreaseCampaignBudget=Template|IncreaseCampaignBudget=Template|NegativeKeywords=Template|ContentDistribution=Template|ConversionTracking=Boolean|';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtMisc'}='IsFiltered=false|AdvancedButtonEnabled=true|ConditionCount=1|gridName=grid|gridAsyncCommand=BulkCamapignUpdate|';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtPredefinedColumnData'}='';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtTemplateColumnNames'}='4=DecreaseCampaignBudget|0=NegativeKeywords|1=ContentDistribution|2=SetCampaignBudget|3=IncreaseCampaignBudget|';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtTemplateTypes'}='SetCampaignBudget=|DecreaseCampaignBudget=|NegativeKeywords=TextBox|ContentDistribution=Label|IncreaseCampaignBudget=|';
        $formData{'ctl00$main$_bulkDataTool$_templateControlValueNegativeKeywords0'}='';
        $formData{'ctl00$main$_bulkDataTool$nbulkCBEditTextBox'}='';
        $formData{'ctl00$main$_bulkDataTool$pbulkCBEditTextBox'}='';
        $formData{'ctl00$main$_bulkDataTool$sbulkCBEditTextBox'}='';
        $formData{'ctl00$main$_campaignImport$_btnCancel'}='Close';
        $formData{'ctl00$main$_campaignImport$ddlDistChannels'}='1';
        $formData{'ctl00$main$accountStateService'}='AccountActive=true|';
        $formData{'ctl00$main$chkHideInactiveAccounts'}='on';
        $formData{'ctl00$main$searchData'}='';
        $formData{'ctl00_header_dummydropdwn_datafld'}='#@##@##@#';
        $formData{'ctl00$main$_campaignImport$ddlTimezone'}='71';##
        #Negative keywords|NegativeKeywords#@#Negative keywords|NegativeKeywords#@##@#0
        $formData1{'ctl00_main__bulkDataTool__ddlColumn0_datafld'}=~s/^\#\@\#//g;
        $formData1{'ctl00_main__bulkDataTool__ddlColumn0_datafld'}=~s/\#\@\#\#\@\#/\#\@\#/isg;
        $formData{'ctl00_main__bulkDataTool__ddlColumn0_datafld'}='Negative keywords|NegativeKeywords#@#Negative keywords|NegativeKeywords#@##@#0';
        $formData1{'ctl00_main__campaignImport_ddlTimezone_datafld'}=~s/\#\@\#//g;
        $formData1{'ctl00_main__campaignImport_ddlTimezone_datafld'}=~s/\#\@\#\#\@\#/\#\@\#/isg;
        $formData{'ctl00_main__campaignImport_ddlTimezone_datafld'}=$formData1{'ctl00_main__campaignImport_ddlTimezone_datafld'}.'#@#'.$formData1{'ctl00_main__campaignImport_ddlTimezone_datafld'}.'#@##@#70';
        $formData1{'ctl00_main__campaignImport_ddlDistChannels_datafld'}=~s/\#\@\#//g;
        $formData1{'ctl00_main__campaignImport_ddlDistChannels_datafld'}=~s/\#\@\#\#\@\#/\#\@\#/isg;
        $formData{'ctl00_main__campaignImport_ddlDistChannels_datafld'}=$formData1{'ctl00_main__campaignImport_ddlDistChannels_datafld'}.'#@#'.$formData1{'ctl00_main__campaignImport_ddlDistChannels_datafld'}.'#@##@#3';
        $formData1{'ctl00_main_AccountsDropDown_datafld'}=~s/\#\@\#//g;
        $formData1{'ctl00_main_AccountsDropDown_datafld'}=~s/\#\@\#\#\@\#/\#\@\#/isg;
        $formData{'ctl00_main_AccountsDropDown_datafld'}=$formData1{'ctl00_main_AccountsDropDown_datafld'}.'#@#'.$formData1{'ctl00_main_AccountsDropDown_datafld'}.'#@##@#0';##
        $formData{''}='3';
        my $response = $agent->post($url,\%formData);
        if ($response->is_success)
        {
            $htmlPage=$response->content;
            writeToFile($resultFname,$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime :: Could not get correct response while set Today."";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }
        getValue($htmlPage);
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime :: Form -- aspnetForm -- not found."";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub SetYesterday
{
    my ($url,$site,$htmlPageBuffer)=@_;
    my $htmlPage=$htmlPageBuffer;
    $htmlPage=~s/<!--.*?-->//ig;
    $htmlPage=~s/\&nbsp\;/ /ig;
    if($htmlPage=~/<form\s+name\W+aspnetForm[""']/is)
    {
        $htmlPage=$';
        $htmlPage=~/<\/form/is;
        $htmlPage=$`;
        $url=""https://adcenter.microsoft.com/campaign/CampaignSummary.aspx"";
        my %formData;
        my %formData1;
        ParseAvailOptions(\%formData1,$htmlPage);
        $formData{'__EVENTARGUMENT'}='';
        $formData{'__EVENTTARGET'}='ctl00$main$cgAccountInfo';
        $formData{'__ISASYNC'}='true';
        $formData{'__VIEWSTATE'}='';
        $formData{'ctl00$JPGUID'}=$formData1{'JPGUID'};##
        $formData{'ctl00$__XSRF'}=$formData1{'ctl00$__XSRF'};##
        $formData{'__ctl00_header_mnuBreadCrumb_MenuState__'}='mnuAccount|';
        $formData{'__ctl00_header_mnuMainMenu_MenuState__'}='mnuCampaign|';
        $formData{'__ctl00_header_mnuTopMenu_MenuState__'}='';
        ## For yesterday
        $formData{'__ctl00_main_cgAccountInfo_ClientState__'}='<gridState txNumber=""2""><binding configName=""CampaignSummary"" currentPage=""1"" numberOfPages=""1"" pageSize=""51""/><sorting><sort name="""" direction=""asc""/></sorting><filtering isFilterReset=""true""><filter name=""""><![CDATA[]]></filter></filtering><action name=""COMMAND""/><data><selectedRows param=""ShowPerfomanceData"" paramcustom=""1""><rs/></selectedRows></data><updateData/><selectionData/></gridState>';
        $formData{'ctl00$header$dummydropdwn'}='';
        $formData{'ctl00$header$schAra$TextBoxSearchText'}='Search adCenter accounts';
        $formData{'ctl00$header$schAra$searchSB'}='emptyText%3DEnter%20a%20word%20or%20phrase%20more%20than%20one%20character%20that%20you%27re%20searching%20for.%7CdefaultText%3DSearch%20adCenter%20accounts%7C';
        $formData{'ctl00$main$AccountsDropDown'}=$formData1{'AccountsDropDown'};##
        $formData{'ctl00$main$_bulkDataTool$_btnCancel'}='Close';
        $formData{'ctl00$main$_bulkDataTool$_btnOk'}='Apply';
        $formData{'ctl00$main$_bulkDataTool$_btnReset'}='Reset';
        $formData{'ctl00$main$_bulkDataTool$_ddlColumn0'}='NegativeKeywords';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtActiveControls'}='0=_templateControlValueNegativeKeywords0|';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtAttributes'}='';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtAttributes'}='';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtColumnNames'}='4=DecreaseCampaignBudget|0=NegativeKeywords|1=ContentDistribution|2=SetCampaignBudget|3=IncreaseCampaignBudget|';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtColumnTypes'}='SetCampaignBudget=Template|DecreaseCampaignBudget=Template|IncreaseCampaignBudget=Template|NegativeKeywords=Template|ContentDistribution=Template|ConversionTracking=Boolean|';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtMisc'}='IsFiltered=false|AdvancedButtonEnabled=true|ConditionCount=1|gridName=grid|gridAsyncCommand=BulkCamapignUpdate|';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtPredefinedColumnData'}='';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtTemplateColumnNames'}='4=DecreaseCampaignBudget|0=NegativeKeywords|1=ContentDistribution|2=SetCampaignBudget|3=IncreaseCampaignBudget|';
        $formData{'ctl00$main$_bulkDataTool$_sbBgdtTemplateTypes'}='SetCampaignBudget=|DecreaseCampaignBudget=|NegativeKeywords=TextBox|ContentDistribution=Label|IncreaseCampaignBudget=|';
        $formData{'ctl00$main$_bulkDataTool$_templateControlValueNegativeKeywords0'}='';
        $formData{'ctl00$main$_bulkDataTool$nbulkCBEditTextBox'}='';
        $formData{'ctl00$main$_bulkDataTool$pbulkCBEditTextBox'}='';
        $formData{'ctl00$main$_bulkDataTool$sbulkCBEditTextBox'}='';
        $formData{'ctl00$main$_campaignImport$_btnCancel'}='Close';
        $formData{'ctl00$main$_campaignImport$ddlDistChannels'}='1';
        $formData{'ctl00$main$accountStateService'}='AccountActive=true|';
        $formData{'ctl00$main$chkHideInactiveAccounts'}='on';
        $formData{'ctl00$main$searchData'}='';
        $formData{'ctl00_header_dummydropdwn_datafld'}='#@##@##@#';
        $formData{'ctl00$main$_campaignImport$ddlTimezone'}='71';##
        #Negative keywords|NegativeKeywords#@#Negative keywords|NegativeKeywords#@##@#0
        $formData1{'ctl00_main__bulkDataTool__ddlColumn0_datafld'}=~s/^\#\@\#//g;
        $formData1{'ctl00_main__bulkDataTool__ddlColumn0_datafld'}=~s/\#\@\#\#\@\#/\#\@\#/isg;
        $formData{'ctl00_main__bulkDataTool__ddlColumn0_datafld'}='Negative keywords|NegativeKeywords#@#Negative keywords|NegativeKeywords#@##@#0';
        $formData1{'ctl00_main__campaignImport_ddlTimezone_datafld'}=~s/\#\@\#//g;
        $formData1{'ctl00_main__campaignImport_ddlTimezone_datafld'}=~s/\#\@\#\#\@\#/\#\@\#/isg;
        $formData{'ctl00_main__campaignImport_ddlTimezone_datafld'}=$formData1{'ctl00_main__campaignImport_ddlTimezone_datafld'}.'#@#'.$formData1{'ctl00_main__campaignImport_ddlTimezone_datafld'}.'#@##@#70';
        $formData1{'ctl00_main__campaignImport_ddlDistChannels_datafld'}=~s/\#\@\#//g;
        $formData1{'ctl00_main__campaignImport_ddlDistChannels_datafld'}=~s/\#\@\#\#\@\#/\#\@\#/isg;
        $formData{'ctl00_main__campaignImport_ddlDistChannels_datafld'}=$formData1{'ctl00_main__campaignImport_ddlDistChannels_datafld'}.'#@#'.$formData1{'ctl00_main__campaignImport_ddlDistChannels_datafld'}.'#@##@#3';
        $formData1{'ctl00_main_AccountsDropDown_datafld'}=~s/\#\@\#//g;
        $formData1{'ctl00_main_AccountsDropDown_datafld'}=~s/\#\@\#\#\@\#/\#\@\#/isg;
        $formData{'ctl00_main_AccountsDropDown_datafld'}=$formData1{'ctl00_main_AccountsDropDown_datafld'}.'#@#'.$formData1{'ctl00_main_AccountsDropDown_datafld'}.'#@##@#0';
        $formData{''}='1';
        my $response = $agent->post($url,\%formData);
        if ($response->is_success)
        {
            $htmlPage=$response->content;
            writeToFile($resultFname,$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime :: Could not get correct response while set yesterday."";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }
        getValue($htmlPage);
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime :: Form -- aspnetForm -- not found."";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub ParseAvailOptions{
    my ($formData,$resultFile)=@_;
    my $nm;
    while($resultFile=~/<(select|input)/is)
    {
        my $tempFile;
        $resultFile=$';
        $tempFile=$';
        if($1 eq ""Input"" or $1 eq ""input"" or $1 eq ""INPUT"")  # if Form data is input type  getting name && value is simple
        {
            $tempFile=~/(.+?>)/is;
            $tempFile=$1;
            if(!(($tempFile=~/type\W+button/i) or ($tempFile=~/type\W+image/i) or ($tempFile=~/type\W+submit/i)))
            {
                if($tempFile=~/name\W+(.*?[""'\s])/is)
                {
                    $nm=$1;
                    $nm=~s/\W\z//i;
                    if(!(($tempFile=~/type\W+radio/i) or ($tempFile=~/type\W+checkbox/i))) # if not ('checkbox' or 'radio')
                    {
                        if($tempFile=~/value\s*=[""'](.*?[""'])/i)
                        {
                            $tempFile=$1;
                            $tempFile=~s/\W\z//i;
                        }
                        elsif($tempFile=~/value\s*=(.+?[\s>])/i)
                        {
                            $tempFile=$1;
                            $tempFile=~s/\W\z//i;
                        }
                        else
                        {
                            $tempFile="""";
                        }
                        $formData->{$nm}=$tempFile;
                    }
                    elsif($tempFile=~/type\W+checkbox/i and $tempFile=~/checked/i)
                    {
                        $formData->{$nm}=""1"";
                    }
                    elsif($tempFile=~/type\W+checkbox/i)
                    {
                        $formData->{$nm}="""";
                    }
                }
            }
        }
        elsif($1 eq ""Select"" or $1 eq ""select"" or $1 eq ""SELECT"") # if form data type is select then we can get name of select easily
        {					  # but to get value we have to see into the options
            $tempFile=~/(.+?>)/is;
            $tempFile=$1;
            $tempFile=~/name\W+(.*?[""'\s>])/is;
            $nm=$1;
            $nm=~s/\W\z//i;
            $resultFile=~/<\/select/is;  #to get options
            $resultFile=$';
            $tempFile=$`.""</select"";
            if($tempFile=~/.*(<option.*selected.*?>)/is)
            {
                $tempFile=$1;
                if($tempFile=~/value\s*=\s*[""'](.*?[""'])/i)
                {
                    $tempFile=$1;
                    $tempFile=~s/\W\z//i;
                }
                elsif($tempFile=~/value\s*=(.+?[\s>])/i)
                {
                    $tempFile=$1;
                    $tempFile=~s/\W\z//i;
                }
                else
                {
                    $tempFile="""";
                }
            }
            else
            {
                $tempFile="""";
            }
            $formData->{$nm}=$tempFile;
        }
        $nm="""";  #important step
    }
    return 1;
}
sub writeToFile
{
    my ($fileName,$content,$htmlFlag)=@_;
    open OUT, "">$fileName"" or print ""Cannot open $fileName for write :$!"";
    print OUT ""$content"";
    close OUT;
}
sub writeToFile_err
{
    my ($fileName,$content,$htmlFlag)=@_;
    open OUT, "">>$fileName"" or print ""Cannot open $fileName for write :$!"";
    print OUT ""$content"";
    close OUT;
}
sub readFile{
    my $file = shift;
    if(wantarray()){
    open(INP,$file);
    my @line = <INP>;
    close(INP);
    return @line;
    }else{
    undef($/);
    open(INP,$file) or print ""failed"";
    my $line = <INP>;
    close(INP);
    $/ = ""
"";
    return $line;
    }
}
sub dateNegate
{  #expects date in dd-mm-yyyy format 	
    my ($d1,$numDays) = @_;
    $d1=~s/\s//g;
    $d1=~s/\W/\//g;
    my $dysInMonth;
    my($day,$mon,$yr) =split(""\/"",$d1);
        #$dysInMonth=$this->daysInMonth($mon,$yr);
        if(($day - $numDays)<=0)
        {
            #$numDays=$numDays-($dysInMonth-$day);
            if($mon == 1)
            {
                $yr=$yr-1;
                $mon=12;
            }
            else
            {
                $mon=$mon-1;
            }
            $dysInMonth=daysInMonth($mon,$yr);
            $day=$dysInMonth;
        }
        else
        {
            $day=$day-$numDays;
            $numDays=0;
        }
    return $day.""/"".$mon.""/"".$yr;
}
sub daysInMonth # this function returns the number of days in a month of a year
{ 	            # parameters theMonth like 1,2	
    my ($theMonth,$theYear) = @_;
    my @mon=(
        ""31"",
        ""28"",
        ""31"",
        ""30"",
        ""31"",
        ""30"",
        ""31"",
        ""31"",
        ""30"",
        ""31"",
        ""30"",
        ""31""
    );
    my $dys = $mon[$theMonth-1];		
    if ($theMonth == 2) 
    { 	if ($theYear%400==0 || ($theYear%4 == 0 && $theYear%100!=0) )
        {
            $dys +=1; 
        }
    }
    return $dys;
}
sub logout
{
    my ($logOutBufferFile,$url)=@_;
    ############ Requesting for logout
    $url='https://adcenter.microsoft.com/Default.aspx?signout=true';
    my $response = $agent->get($url);
    if ($response->is_success)
    {
           $htmlPage=$response->content;
           writeToFile($resultFname,$htmlPage,1);
    }
    else
    {
           print ""error while logout
"";
           return;
    }
    ######### END
}
################################################## END OF SCRIPT #####################################################";
return script;
            

        }
    }
}
