using System;

namespace NetworlReportengine
{
    public class yahoo_report
    {
        public String Get_all_Yahoo() {
            string perl_script = @"#!/usr/bin/perl
use strict;
use WWW::Mechanize;
use HTTP::Cookies;
my $commandline ='';
while (@ARGV) {
  $commandline = ""$commandline""."" "".shift(@ARGV);
}
my @commargs;
@commargs = split /\##/, $commandline;
my $dir=$commargs[8];
$dir =~ s/ //g;
my $html=$commargs[7];
$html =~ s/ //g;
my $site = $commargs[0];
$site =~ s/ //g;
my $user  = $commargs[1];
$user =~ s/ //g;
my $pass = $commargs[2];
$pass =~ s/ //g;
my $unid = $commargs[3];
my $u_name = $commargs[6];
$u_name =~ s/^\s+//g;
$u_name =~ s/\s+$//g;
my $sess = $commargs[7];
my $dateFormat_cmd = $commargs[8];
$dateFormat_cmd =~ s/ //g;
my $startDt=$commargs[9];
$startDt =~ s/ //g;
my $endDt=$commargs[10];
$endDt =~ s/ //g;
my $date_t;
my %subIDStatsInfo1;
my @subIDStatsInfo;
my $index_main=0;
my $outStr;
################### To get time
my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";
my $endDt=$dayOfMonth.'/'.$month.'/'.$year;
my $tmpendDt1=$endDt;
$tmpendDt1=dateNegate($tmpendDt1,2);
my $startDt=$tmpendDt1;
my $endDtTemp=$endDt;
##################
my $dir = '';
my $html=$dir."""";
my $headerFname=$html.$unid.""yahooUS_Today_c_lw.tx	"";
my $resultFname=$html.$unid.""yahooUS_Today_lw.html"";
my $cookFile=$html.$unid.""cook_yahooUS_Today_lw.txt"";
my $err_log = $html.$unid.""yahooUS_repTodayErrorLog_lw.txt"";
###############################################
my $agent = WWW::Mechanize->new();
$agent->agent(""Mozilla/4.0 (compatible; MSIE 5.01; Windows NT 5.0) "");
$agent->timeout(60);
$agent->cookie_jar(HTTP::Cookies->new(file => ""$cookFile"",autosave => 1));
#########################################################################
my $url=$site;
my $content ="""";
my $errMessageString;
my $emailString="""";
my $emailStringFlag=0;
my $emailStringMaxFlag=0;
my $global_webCurr_Bid="""";
my $outEmailString="""";
my $count=1;
my $flag=0;
my $flag1=0;
my $currFlag=0;
my $range=20;
my $logOutBufferFile;
my ($htmlPage,$htmlPageBuffer);
################### To get time ############
my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";
#print $theTime; 
####################################
my $url='https://login31.marketingsolutions.yahoo.com/adui/signin/loadSignin.do';
my $site=$url;
#my $req = HTTP::Request->new(GET => $url);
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
############## Requesting for webpage's ##############
login(\$htmlPage,$user,$pass);
$site=$url;
my $htmlPage=readFile($resultFname);
clickReport($url,\$site,$htmlPage);
$htmlPageBuffer=readFile($resultFname);
$logOutBufferFile=$htmlPageBuffer;
my $resultFile=$htmlPageBuffer;
###################
#my ($dsn,$user,$password,$disConnect,$query);
#$dsn=""dbi:mysql:dbname=networks;host=localhost"";
#$user=""obnovo"";
#$password=""YOUR_DB_PASSWORD"";
#my  $dbh = DBI->connect($dsn, $user, $password);
####################
my $nm;
my %currency=(""1"" => ""USD"",
              ""2"" => ""EUR"",
              ""3"" => ""GBP"");
while(dateCompare($endDt,$endDtTemp)>=0)
{
    my($day1,$mon1,$yr1) =split(""\/"",$startDt);
    my $daysInMonth=daysInMonth($mon1,$yr1);
    $endDtTemp=$daysInMonth.""\/"".$mon1.""\/"".$yr1;
    my $endDt1;
    if(dateCompare($endDt,$endDtTemp)>=0)
    {
        $endDt1=$endDtTemp;
    }
    else
    {
        $endDt1=$endDt;
    }
    my $numDays=dateDiff($endDt1,$startDt);
    for(my $i=0;$i<=$numDays;$i++)
    {
        my ($d1,$m1,$y1)=split(""/"",$startDt);
        $startDt=int($d1).""/"".int($m1).""/"".$y1;
        $d1=""0"".int($d1) if($d1<10);
        $m1=""0"".int($m1) if($m1<10);
        $date_t=$y1.'-'.$m1.'-'.$d1;
        my $totalAmount;
        @subIDStatsInfo=();
        my %finalHash;
        #clickReport($url,\$site,$htmlPageBuffer);
        generateReport(\$url,$site,$htmlPageBuffer,$startDt);	
        #####################################################################################		
        for(my $i=0;$i<@subIDStatsInfo;$i++)
        {
            my ($val1,$val2)=split(""##"",$subIDStatsInfo[$i]);
            $val1=~s/^\s+//is;
            $val1=~s/\s+$//is;
            $val2=~s/^\s+//is;
            $val2=~s/\s+$//is;
            $val2=sprintf(""%.2f"",$val2);
            if(exists($finalHash{$val1}))
            {
                $finalHash{$val1}=$val2;
                $finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
            }
            else
            {
                $finalHash{$val1}=$val2;
                $finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
            }
        }
        ##################################
        foreach $nm (keys %finalHash)
        {	
            $nm =~ s/'/\'/ig;
            $finalHash{$nm} =~ s/'/\'/ig;
            $finalHash{$nm} =~ s/^\s+//ig;
            $finalHash{$nm} =~ s/\s+$//ig;
            if(!($finalHash{$nm} =~/^0.00$/is))
            {
                $outStr.=$nm.'::'.$finalHash{$nm}.'::'.$subIDStatsInfo1{$nm}.'##';
                $flag=2;
            }
            if($outStr ne """")
            {
                $outStr=~s/\#\#$//isg;	
                $outStr.='#____#'.$date_t;
                $outStr.='#______#'.""USD
"";
            }
        }
    #########################################
        $startDt=dateAdd($startDt,1);
        my $random_number = int(rand($range));
        sleep($random_number);
    }
    $startDt=dateAdd($endDtTemp,1);
    $endDtTemp=$startDt;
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
    my ($htmlPage,$user,$pass)=@_;
    my %formData;
    my %formData1;
    if($$htmlPage=~/<form.*?action\W+(.*?)[""'].*?name\W+loginForm\W+/is)
    {
        my $url=$1;
        $$htmlPage=$';
        $$htmlPage=~/<\/form>/is;
        $$htmlPage=$`;
        my %formData;
        ParseAvailOptions(\%formData,$$htmlPage);
        $formData{'u'}=$user;
        $formData{'p'}=$pass;
        $formData{'JS_ENABLED'}='true';
        $formData{'l'}='https://login31.marketingsolutions.yahoo.com:443/adui/signin/processSignin.do?JS_ENABLED=true';
        $formData{'lf'}='https://login31.marketingsolutions.yahoo.com:443/adui/signin/loadSignin.do?JS_ENABLED=true';
        my $response = $agent->post($url,\%formData);
        if ($response->is_success)
        {
            $$htmlPage=$response->content;
            writeToFile($resultFname,$$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime :: Could not get correct response while login.
"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime :: Form not found on home page to login.
"";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub clickReport
{
    my ($url,$site,$htmlPage)=@_;
    $htmlPage=~s/<!--.*?-->//ig;
    $htmlPage=~s/\&nbsp\;//ig;
    $$site=~/(.*?\/\/.*?\/)/is;
    $url=$1;
    if($htmlPage=~/>\s*Reports\s*</is)
    {
        $htmlPage=$`;
        $htmlPage=~/.*href\W+(.*?)[""'\s]/is;
        $url=$1;
        $$site=~/(.*?\/\/.*?\/)/is;
        $url='https://login21.marketingsolutions.yahoo.com/'.$url;
        $$site=$url;
        my $response = $agent->get($url);
        if ($response->is_success)
        {
                $htmlPage=$response->content;
               writeToFile($resultFname,$htmlPage,1);
        }
        else
        {
               print ""$u_name :: $theTime :: Could not get correct response while clickReport.
"";
               goto ENDPROCESS;
        }
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime :: link for Reports not found.
"";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub generateReport
{
    my ($url,$site,$htmlPage,$startDt)=@_;
    #my $htmlPage=readFile($resultFname);
    $htmlPage=~s/<!--.*?-->//ig;
    $htmlPage=~s/\&nbsp\;//ig;
    my $htmlPage1=$htmlPage;
    $$url=$site;
    #<form action='download_report_stats.php' method=post>
    if($htmlPage=~/<form/is)
    {
        my $date;
        $htmlPage=$';
        my %formData1;
        my %formData;
        ParseAvailOptions(\%formData1,$htmlPage);
        my ($dayOfMonth,$month,$year)=split('/',$startDt);
        $date=$month.'/'.$dayOfMonth.'/'.$year;
        $$url='https://login21.marketingsolutions.yahoo.com/adui/report/ysmPerfAjax.do';
        $formData{''}='50';
        $formData{'.crumb'}=$formData1{'crumb'};
        $formData{'activityDate_RangeSelection'}='1';
        $formData{'ajax_error_bundle'}='report.error';
        $formData{'ajax_event'}='goButtonEvent';
        $formData{'booksClosed'}='true';
        $formData{'columnSelections'}=['cost','numClick','costPerClick','numImpr','clickThruRate','cmpgnName'];
        $formData{'endDate_activityDate_DataType'}='DATE_RANGE';
        $formData{'endDate_activityDate_DbProperty'}='activityDate';
        $formData{'endDate_activityDate_Input'}=$date;
        $formData{'endDate_activityDate_Select'}='LESS_OR_EQUALS';
        $formData{'go'}='Reset';
        $formData{'go'}='search';
        $formData{'graphType'}='trend';
        $formData{'grphLeft'}='numClick';
        $formData{'grphRight'}='none';
        $formData{'name_DbProperty'}='name';
        $formData{'name_Input'}='';
        $formData{'name_Select'}='CONTAINS';
        $formData{'reportLevel_DbProperty'}='reportLevel';
        $formData{'reportLevel_Input'}='campaign';
        $formData{'reportLevel_Select'}='EQUALS';
        $formData{'saveConfig'}='Save Configuration';
        $formData{'startDate_activityDate_DataType'}='DATE_RANGE';
        $formData{'startDate_activityDate_DbProperty'}='activityDate';
        $formData{'startDate_activityDate_Input'}=$date;
        $formData{'startDate_activityDate_Select'}='GREATER_OR_EQUALS';
        $formData{'tacticId_DbProperty'}='tacticId';
        $formData{'tacticId_Input'}='';
        $formData{'tacticId_Select'}='EQUALS';
        $formData{'trnd'}='288796521';
        $formData{'uiSource'}='goButton';
        $formData{'updateChart'}='Update Graph';
        my $response = $agent->post($$url,\%formData);
        if ($response->is_success)
        {
            $htmlPage=$response->content;
            writeToFile($resultFname,$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime :: Could not get correct response while generateReport.
"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }
        parseData($resultFname);
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime ::form not found for download report.
"";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub parseData
{
    my ($resultFname)=@_;
    my $resultFile=readFile($resultFname);
    $resultFile=~s/<!--.*?-->//isg;
    $resultFile=~s/\&nbsp\;//isg;
    my $index_main=0;
    my $campaignName;
    my $cost;
    my $click;
    if($resultFile=~/<a\s+id\W+link_loadColumnsConfig\W+/is)
    {
        $resultFile=$';
        my $count=0;
        if($resultFile=~/\W+data\W+/is)
        {
            $resultFile=$';
            while($resultFile=~/cmpgnName\W+linkable\W+true\W+/is)
            {
                $resultFile=$';
                if ($resultFile=~/rawValue\W+(.*?)[""']/is) 
                {				
                    $campaignName=$1;
                    $campaignName=~s/^\s+//ig;
                    $campaignName=~s/\s+$//ig;
                }
                if($resultFile=~/numClick\W+linkable\W+false\W+/is)
                {
                    $resultFile=$';
                    if ($resultFile=~/rawValue\W+(.*?)[""']/is) 
                    {				
                        $click=$1;
                        $click=~s/^\s+//ig;
                        $click=~s/\s+$//ig;
                    }
                }
                if($resultFile=~/cost\W+linkable\W+false\W+/is)
                {
                    $resultFile=$';
                    if ($resultFile=~/rawValue\W+(.*?)[""']/is) 
                    {				
                        $cost=$1;
                        $cost=~s/^\s+//ig;
                        $cost=~s/\s+$//ig;
                    }
                }
                if($campaignName ne """")
                {
                   if($cost ne ""0.00"" and $cost ne ""0.0"" )
                    {				
                    $subIDStatsInfo[$index_main++]=$campaignName.'##'.$cost;
                    $subIDStatsInfo1{$campaignName}=$click;
                    }
            }
        }
        }
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime :: link_loadColumnsConfig not found.
"";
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
                        elsif($tempFile=~/value\s*=(.+?[\s|>])/i)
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
            $tempFile=~/name\W+(.*?[""'\s|>])/is;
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
                elsif($tempFile=~/value\s*=(.+?[\s|>])/i)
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
            $day=$dysInMonth+($day-$numDays);
        }
        else
        {
            $day=$day-$numDays;
            $numDays=0;
        }
    return $day.""/"".$mon.""/"".$yr;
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
    { 	if ($theYear%400==0 ||($theYear%4 == 0 && $theYear%100!=0) )
        {
            $dys +=1; 
        }
    }
    return $dys;
}
sub dateCompare #expects both date in dd-mm-yyyy format and return weather d1>d2 or d1<d2 or d1=d2
{
    my ($d1,$d2) = @_;
    $d1=~s/\s//g;
    $d2=~s/\s//g;
    $d1=~s/\W/\//g;
    $d2=~s/\W/\//g;
    my($day1,$mon1,$yr1) =split(""\/"",$d1);
    my($day2,$mon2,$yr2) =split(""\/"",$d2);
    if($yr1>$yr2)
    {return 1;}
    elsif($yr1<$yr2)
    {return -1;}
    elsif($mon1>$mon2)
    {return 1;}
    elsif($mon1<$mon2)
    {return -1;}
    elsif($day1>$day2)
    {return 1;}
    elsif($day1<$day2)
    {return -1;}
    else
    {return 0;}
}
sub dateAdd{  #expects date in dd-mm-yyyy format 
    my ($d1,$numDays) = @_;
    $d1=~s/\s//g;
    $d1=~s/\W/\//g;
    my $dysInMonth;
    my($day,$mon,$yr) =split(""\/"",$d1);
    while($numDays>0)
    {	
        $dysInMonth=daysInMonth($mon,$yr);
        if($numDays-($dysInMonth-$day)>0)
        {
            $numDays=$numDays-($dysInMonth-$day);
            $day=0;
            $mon=($mon%12)+1;
            if($mon==1)
            {
                $yr=$yr+1;
            }	
        }
        else
        {
            $day=$numDays+$day;
            $numDays=0;
        }
    }
    return $day.""/"".$mon.""/"".$yr;
}
sub dateDiff{ # the function expects two dates in format dd/mm/yyyy
    my ($dt1,$dt2) = @_;
    my $dt3;
    my $dys=0;
    my $flg=dateCompare($dt1,$dt2);
    #swapping to make sure that $d1>$d2
    if($flg==-1)
    {
        $dt3=$dt1;
        $dt1=$dt2;
        $dt2=$dt3;
    }
    elsif($flg==0)
    {
        return 0;
    }
    my ($day1,$mon1,$yr1)=split(""\/"",$dt1);
    my ($day2,$mon2,$yr2)=split(""\/"",$dt2);
    if(($yr1-$yr2)>1)
    {
        $dys=($yr1-$yr2-1)*365;
        $dt2=dateAdd($dt2,$dys);
    }
    while(dateCompare($dt1,$dt2)!=0)
    {
        $dt2=dateAdd($dt2,1);
        ++$dys;
    }
    return $dys;
}
sub logout
{
    my ($logOutBufferFile,$url)=@_;
    ############ Requesting for logout
    $logOutBufferFile=~s/<!--.*?-->//ig;
    $logOutBufferFile=~s/\&nbsp\;//ig;
    if($logOutBufferFile=~/>Sign Out</is)
    {
        $logOutBufferFile=$';
        $logOutBufferFile=~/href\W+(.*?)['""]/is;
        $url=$1;
        $site=~/(.*?\/\/.*?\/)/is;
        $url='https://login31.marketingsolutions.yahoo.com/'.$url;
        my $response = $agent->get($url);
        if ($response->is_success)
        {
            $htmlPage=$response->content;
           writeToFile($resultFname,$htmlPage,1);
        }
        else
        {
           print ""$u_name :: $theTime :: Could not get correct response while logout.
"";
           return;
        }
        ######### END
    }
}
################################################## END OF SCRIPT #####################################################";
            return perl_script;

        }



        public String Get_Month_Yahoo() {

            string perl_script = @"#!/usr/bin/perl
use strict;
use WWW::Mechanize;
use HTTP::Cookies;
my $commandline ='';
while (@ARGV) {
  $commandline = ""$commandline""."" "".shift(@ARGV);
}
my @commargs;
@commargs = split /\##/, $commandline;
my $dir=$commargs[8];
$dir =~ s/ //g;
my $html=$commargs[7];
$html =~ s/ //g;
my $site = $commargs[0];
$site =~ s/ //g;
my $user  = $commargs[1];
$user =~ s/ //g;
my $pass = $commargs[2];
$pass =~ s/ //g;
my $unid = $commargs[3];
my $u_name = $commargs[6];
$u_name =~ s/^\s+//g;
$u_name =~ s/\s+$//g;
my $sess = $commargs[7];
my $dateFormat_cmd = $commargs[8];
$dateFormat_cmd =~ s/ //g;
my $startDt=$commargs[9];
$startDt =~ s/ //g;
my $endDt=$commargs[10];
$endDt =~ s/ //g;
my $date_t;
my %subIDStatsInfo1;
my @subIDStatsInfo;
my $index_main=0;
my $outStr;
################### To get time
my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";
my $endDt=$dayOfMonth.'/'.$month.'/'.$year;
my $startDt='1/'.$month.'/'.$year;
my $endDtTemp=$endDt;
##################
my $dir = '';
my $html=$dir."""";
my $headerFname=$html.$unid.""yahooUS_Mothly_c_lw.txt"";
my $resultFname=$html.$unid.""yahooUS_Mothly_lw.html"";
my $cookFile=$html.$unid.""cook_yahooUS_Mothly_lw.txt"";
my $err_log = $html.$unid.""yahooUS_repMonErrorLog_lw.txt"";
my $err_log1 = $html.$unid.""YY_autoErrorLog_lw.txt"";
###############################################
my $agent = WWW::Mechanize->new();
$agent->agent(""Mozilla/4.0 (compatible; MSIE 5.01; Windows NT 5.0) "");
$agent->timeout(60);
$agent->cookie_jar(HTTP::Cookies->new(file => ""$cookFile"",autosave => 1));
#########################################################################
my $url=$site;
my $content ="""";
my $errMessageString;
my $emailString="""";
my $emailStringFlag=0;
my $emailStringMaxFlag=0;
my $global_webCurr_Bid="""";
my $outEmailString="""";
my $count=1;
my $flag=0;
my $flag1=0;
my $currFlag=0;
my $range=20;
my $logOutBufferFile;
my ($htmlPage,$htmlPageBuffer);
################### To get time ############
my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";
#print $theTime; 
####################################
my $url='https://login31.marketingsolutions.yahoo.com/adui/signin/loadSignin.do';
my $site=$url;
#my $req = HTTP::Request->new(GET => $url);
my $response = $agent->get($url);
if ($response->is_success)
{
        $htmlPage=$response->content;
       writeToFile($resultFname,$htmlPage,1);
}
else
{
       print ""ERROR 
"";
       goto ENDPROCESS;
}
############## Requesting for webpage's ##############
login(\$htmlPage,$user,$pass);
$site=$url;
my $htmlPage=readFile($resultFname);
clickReport($url,\$site,$htmlPage);
$htmlPageBuffer=readFile($resultFname);
$logOutBufferFile=$htmlPageBuffer;
my $resultFile=$htmlPageBuffer;
###################
#my ($dsn,$user,$password,$disConnect,$query);
#$dsn=""dbi:mysql:dbname=networks;host=localhost"";
#$user=""obnovo"";
#$password=""YOUR_DB_PASSWORD"";
#my  $dbh = DBI->connect($dsn, $user, $password);
####################
my $nm;
my %currency=(""1"" => ""USD"",
              ""2"" => ""EUR"",
              ""3"" => ""GBP"");
while(dateCompare($endDt,$endDtTemp)>=0)
{
    my($day1,$mon1,$yr1) =split(""\/"",$startDt);
    my $daysInMonth=daysInMonth($mon1,$yr1);
    $endDtTemp=$daysInMonth.""\/"".$mon1.""\/"".$yr1;
    my $endDt1;
    if(dateCompare($endDt,$endDtTemp)>=0)
    {
        $endDt1=$endDtTemp;
    }
    else
    {
        $endDt1=$endDt;
    }
    my $numDays=dateDiff($endDt1,$startDt);
    for(my $i=0;$i<=$numDays;$i++)
    {
        my ($d1,$m1,$y1)=split(""/"",$startDt);
        $startDt=int($d1).""/"".int($m1).""/"".$y1;
        $d1=""0"".int($d1) if($d1<10);
        $m1=""0"".int($m1) if($m1<10);
        $date_t=$y1.'-'.$m1.'-'.$d1;
        my $totalAmount;
        @subIDStatsInfo=();
        my %finalHash;
        #clickReport($url,\$site,$htmlPageBuffer);
        generateReport(\$url,$site,$htmlPageBuffer,$startDt);	
        #####################################################################################
        for(my $i=0;$i<@subIDStatsInfo;$i++)
        {
            my ($val1,$val2)=split(""##"",$subIDStatsInfo[$i]);
            $val1=~s/^\s+//is;
            $val1=~s/\s+$//is;
            $val2=~s/^\s+//is;
            $val2=~s/\s+$//is;
            $val2=sprintf(""%.2f"",$val2);
            if(exists($finalHash{$val1}))
            {
                $finalHash{$val1}=$val2;
                $finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
            }
            else
            {
                $finalHash{$val1}=$val2;
                $finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
            }
        }
        ##################################
        foreach $nm (keys %finalHash)
        {	
            $nm =~ s/'/\'/ig;
            $finalHash{$nm} =~ s/'/\'/ig;
            $finalHash{$nm} =~ s/^\s+//ig;
            $finalHash{$nm} =~ s/\s+$//ig;
            if(!($finalHash{$nm} =~/^0.00$/is))
            {
                $outStr.=$nm.'::'.$finalHash{$nm}.'::'.$subIDStatsInfo1{$nm}.'##';
                $flag=2;				
            }
            if($outStr ne """")
            {
                $outStr=~s/\#\#$//isg;	
                $outStr.='#____#'.$date_t;
                $outStr.='#______#'.""USD
"";
            }
        }
    #########################################
        $startDt=dateAdd($startDt,1);
        my $random_number = int(rand($range));
        sleep($random_number);
    }
    $startDt=dateAdd($endDtTemp,1);
    $endDtTemp=$startDt;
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
    my ($htmlPage,$user,$pass)=@_;
    my %formData;
    my %formData1;
    if($$htmlPage=~/<form.*?action\W+(.*?)[""'].*?name\W+loginForm\W+/is)
    {
        my $url=$1;
        $$htmlPage=$';
        $$htmlPage=~/<\/form>/is;
        $$htmlPage=$`;
        my %formData;
        ParseAvailOptions(\%formData,$$htmlPage);
        $formData{'u'}=$user;
        $formData{'p'}=$pass;
        $formData{'JS_ENABLED'}='true';
        $formData{'l'}='https://login31.marketingsolutions.yahoo.com:443/adui/signin/processSignin.do?JS_ENABLED=true';
        $formData{'lf'}='https://login31.marketingsolutions.yahoo.com:443/adui/signin/loadSignin.do?JS_ENABLED=true';
        my $response = $agent->post($url,\%formData);
        if ($response->is_success)
        {
            $$htmlPage=$response->content;
            writeToFile($resultFname,$$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime :: Could not get correct response while login.
"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime :: Form not found on home page to login.
"";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub clickReport
{
    my ($url,$site,$htmlPage)=@_;
    $htmlPage=~s/<!--.*?-->//ig;
    $htmlPage=~s/\&nbsp\;//ig;
    $$site=~/(.*?\/\/.*?\/)/is;
    $url=$1;
    if($htmlPage=~/>\s*Reports\s*</is)
    {
        $htmlPage=$`;
        $htmlPage=~/.*href\W+(.*?)[""'\s]/is;
        $url=$1;
        $$site=~/(.*?\/\/.*?\/)/is;
        $url='https://login21.marketingsolutions.yahoo.com/'.$url;
        $$site=$url;
        my $response = $agent->get($url);
        if ($response->is_success)
        {
                $htmlPage=$response->content;
               writeToFile($resultFname,$htmlPage,1);
        }
        else
        {
               print ""$u_name :: $theTime :: Could not get correct response while clickReport.
"";
               goto ENDPROCESS;
        }
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime :: link for Reports not found.
"";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub generateReport
{
    my ($url,$site,$htmlPage,$startDt)=@_;
    #my $htmlPage=readFile($resultFname);
    $htmlPage=~s/<!--.*?-->//ig;
    $htmlPage=~s/\&nbsp\;//ig;
    my $htmlPage1=$htmlPage;
    $$url=$site;
    #<form action='download_report_stats.php' method=post>
    if($htmlPage=~/<form/is)
    {
        my $date;
        $htmlPage=$';
        my %formData1;
        my %formData;
        ParseAvailOptions(\%formData1,$htmlPage);
        my ($dayOfMonth,$month,$year)=split('/',$startDt);
        $date=$month.'/'.$dayOfMonth.'/'.$year;
        $$url='https://login21.marketingsolutions.yahoo.com/adui/report/ysmPerfAjax.do';
        $formData{''}='50';
        $formData{'.crumb'}=$formData1{'crumb'};
        $formData{'activityDate_RangeSelection'}='1';
        $formData{'ajax_error_bundle'}='report.error';
        $formData{'ajax_event'}='goButtonEvent';
        $formData{'booksClosed'}='true';
        $formData{'columnSelections'}=['cost','numClick','costPerClick','numImpr','clickThruRate','cmpgnName'];
        $formData{'endDate_activityDate_DataType'}='DATE_RANGE';
        $formData{'endDate_activityDate_DbProperty'}='activityDate';
        $formData{'endDate_activityDate_Input'}=$date;
		$formData{'endDate_activityDate_Select'}='LESS_OR_EQUALS';
        $formData{'go'}='Reset';
        $formData{'go'}='search';
        $formData{'graphType'}='trend';
        $formData{'grphLeft'}='numClick';
        $formData{'grphRight'}='none';
        $formData{'name_DbProperty'}='name';
        $formData{'name_Input'}='';
        $formData{'name_Select'}='CONTAINS';
        $formData{'reportLevel_DbProperty'}='reportLevel';
        $formData{'reportLevel_Input'}='campaign';
        $formData{'reportLevel_Select'}='EQUALS';
        $formData{'saveConfig'}='Save Configuration';
        $formData{'startDate_activityDate_DataType'}='DATE_RANGE';
        $formData{'startDate_activityDate_DbProperty'}='activityDate';
        $formData{'startDate_activityDate_Input'}=$date;
        $formData{'startDate_activityDate_Select'}='GREATER_OR_EQUALS';
        $formData{'tacticId_DbProperty'}='tacticId';
        $formData{'tacticId_Input'}='';
        $formData{'tacticId_Select'}='EQUALS';
        $formData{'trnd'}='288796521';
        $formData{'uiSource'}='goButton';
        $formData{'updateChart'}='Update Graph';
        my $response = $agent->post($$url,\%formData);
        if ($response->is_success)
        {
            $htmlPage=$response->content;
            writeToFile($resultFname,$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime :: Could not get correct response while generateReport.
"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }
        parseData($resultFname);
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime ::form not found for download report.
"";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub parseData
{
    my ($resultFname)=@_;
    my $resultFile=readFile($resultFname);
    $resultFile=~s/<!--.*?-->//isg;
    $resultFile=~s/\&nbsp\;//isg;
    my $index_main=0;
    my $campaignName;
    my $cost;
    my $click;
    if($resultFile=~/<a\s+id\W+link_loadColumnsConfig\W+/is)
    {
        $resultFile=$';
        my $count=0;
        if($resultFile=~/\W+data\W+/is)
        {
            $resultFile=$';
            while($resultFile=~/cmpgnName\W+linkable\W+true\W+/is)
            {
                $resultFile=$';
                if ($resultFile=~/rawValue\W+(.*?)[""']/is) 
                {				
                    $campaignName=$1;
                    $campaignName=~s/^\s+//ig;
                    $campaignName=~s/\s+$//ig;
                }
                if($resultFile=~/numClick\W+linkable\W+false\W+/is)
                {
                    $resultFile=$';
                    if ($resultFile=~/rawValue\W+(.*?)[""']/is) 
                    {				
                        $click=$1;
                        $click=~s/^\s+//ig;
                        $click=~s/\s+$//ig;
                    }
                }
                if($resultFile=~/cost\W+linkable\W+false\W+/is)
                {
                    $resultFile=$';
                    if ($resultFile=~/rawValue\W+(.*?)[""']/is) 
                    {				
                        $cost=$1;
                        $cost=~s/^\s+//ig;
                        $cost=~s/\s+$//ig;
                    }
                }
                if($campaignName ne """")
                {
                   if($cost ne ""0.00"" and $cost ne ""0.0"" )
                    {				
                    $subIDStatsInfo[$index_main++]=$campaignName.'##'.$cost;	
                    $subIDStatsInfo1{$campaignName}=$click;
                    }
            }
        }
        }
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime :: link_loadColumnsConfig not found.
"";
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
                        elsif($tempFile=~/value\s*=(.+?[\s|>])/i)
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
            $tempFile=~/name\W+(.*?[""'\s|>])/is;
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
                elsif($tempFile=~/value\s*=(.+?[\s|>])/i)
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
sub getCurlData{
    my ($url, $resultFname, $method, $content, $headerFname, $cookieSetOrRead, $cookFile) = @_; 
    my $curlStr = qq{/usr/bin/curl --connect-timeout 300 --max-time 600 --retry 5 --retry-delay 2 -k -o '$resultFname' };
    $url =~ s/^\s+|\s+$//g;
    if($cookFile eq """")
    {
        $cookFile=""mycook"";
    }
    ################modified on 2/10/2006
    if($headerFname){
        if($cookieSetOrRead eq ""set""){
            $curlStr .= qq{-L -c $cookFile -D '$headerFname' };
        }else{
            $curlStr .= qq{-L -b $cookFile -c $cookFile -D '$headerFname' };
        }
    }
    ################################
    if($content){
        if($method =~ /^post$/i){
            $curlStr .= qq{-d '$content' };
        }else{
            if($url =~ /\?$/){
                $url .= qq{$content};
            }elsif($url =~ /\?.+$/){
                $url .= '&'.qq{$content};
            }elsif($url !~ /\?/){
                $url .= '?'.qq{$content};
            }
        }
    }
    $curlStr .= qq{'$url'};
    `$curlStr`;	
}
sub getCurlData_tf{
    my ($url, $method, $content, $headerFname, $cookieSetOrRead, $cookFile) = @_; 
    my $curlStr = qq{/usr/bin/curl --connect-timeout 300 --max-time 600 --retry 5 --retry-delay 2 -k };
    $url =~ s/^\s+|\s+$//g;
    if($cookFile eq """")
    {
        $cookFile=""mycook"";
    }
    ################modified on 2/10/2006
    if($headerFname){
        if($cookieSetOrRead eq ""set""){
            $curlStr .= qq{-L -c $cookFile -D '$headerFname' };
        }else{
            $curlStr .= qq{-L -b $cookFile -c $cookFile -D '$headerFname' };
        }
    }
    ################################
    if($content){
        if($method =~ /^post$/i){
            $curlStr .= qq{-d '$content' };
        }else{
            if($url =~ /\?$/){
                $url .= qq{$content};
            }elsif($url =~ /\?.+$/){
                $url .= '&'.qq{$content};
            }elsif($url !~ /\?/){
                $url .= '?'.qq{$content};
            }
        }
    }
    $curlStr .= qq{'$url'};
    my $html = `$curlStr`;
#	print $curlStr;
     return $html;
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
sub dateCompare #expects both date in dd-mm-yyyy format and return weather d1>d2 or d1<d2 or d1=d2
{
    my ($d1,$d2) = @_;
    $d1=~s/\s//g;
    $d2=~s/\s//g;
    $d1=~s/\W/\//g;
    $d2=~s/\W/\//g;
    my($day1,$mon1,$yr1) =split(""\/"",$d1);
    my($day2,$mon2,$yr2) =split(""\/"",$d2);
    if($yr1>$yr2)
    {return 1;}
    elsif($yr1<$yr2)
    {return -1;}
    elsif($mon1>$mon2)
    {return 1;}
    elsif($mon1<$mon2)
    {return -1;}
    elsif($day1>$day2)
    {return 1;}
    elsif($day1<$day2)
    {return -1;}
    else
    {return 0;}
}
sub dateAdd{  #expects date in dd-mm-yyyy format 
    my ($d1,$numDays) = @_;
    $d1=~s/\s//g;
    $d1=~s/\W/\//g;
    my $dysInMonth;
    my($day,$mon,$yr) =split(""\/"",$d1);
    while($numDays>0)
    {	
        $dysInMonth=daysInMonth($mon,$yr);
        if($numDays-($dysInMonth-$day)>0)
        {
            $numDays=$numDays-($dysInMonth-$day);
            $day=0;
            $mon=($mon%12)+1;
            if($mon==1)
            {
                $yr=$yr+1;
            }	
        }
        else
        {
            $day=$numDays+$day;
            $numDays=0;
        }
    }
    return $day.""/"".$mon.""/"".$yr;
}
sub dateDiff{ # the function expects two dates in format dd/mm/yyyy
    my ($dt1,$dt2) = @_;
    my $dt3;
    my $dys=0;
    my $flg=dateCompare($dt1,$dt2);
    #swapping to make sure that $d1>$d2
    if($flg==-1)
    {
        $dt3=$dt1;
        $dt1=$dt2;
        $dt2=$dt3;
    }
    elsif($flg==0)
    {
        return 0;
    }
    my ($day1,$mon1,$yr1)=split(""\/"",$dt1);
    my ($day2,$mon2,$yr2)=split(""\/"",$dt2);
    if(($yr1-$yr2)>1)
    {
        $dys=($yr1-$yr2-1)*365;
        $dt2=dateAdd($dt2,$dys);
    }
    while(dateCompare($dt1,$dt2)!=0)
    {
        $dt2=dateAdd($dt2,1);
        ++$dys;
    }
    return $dys;
}
sub logout
{
    my ($logOutBufferFile,$url)=@_;
    ############ Requesting for logout
    $logOutBufferFile=~s/<!--.*?-->//ig;
    $logOutBufferFile=~s/\&nbsp\;//ig;
    if($logOutBufferFile=~/>Sign Out</is)
    {
        $logOutBufferFile=$';
        $logOutBufferFile=~/href\W+(.*?)['""]/is;
        $url=$1;
        $site=~/(.*?\/\/.*?\/)/is;
        $url='https://login31.marketingsolutions.yahoo.com/'.$url;
        my $response = $agent->get($url);
        if ($response->is_success)
        {
            $htmlPage=$response->content;
           writeToFile($resultFname,$htmlPage,1);
        }
        else
        {
           return;
        }
        ######### END
    }
}
################################################## END OF SCRIPT #####################################################";
            return perl_script;

        }




    }
}
